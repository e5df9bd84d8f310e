/*
 * Adapts node-path lookups to F# function values: each class derives from an FSharpFunc type and,
 * when invoked, hands the analysis context, an array of positions and the Result of a folded
 * accumulator to NodePathClosures.CollectAtPositions. The stateless classes take every argument,
 * positions included, in one Invoke call and share a single static Instance. The stateful classes
 * hold their arguments as fields and take only the positions when invoked.
 * ObjectIdPropertyPathFactory connects the two kinds: given five arguments, it returns an
 * ObjectIdPropertyPathClosure that waits for the positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.Closures;

internal static partial class NodePathClosures
{
  /// <summary>
  /// A one-argument function over positions whose other inputs are fixed when it is built. It is
  /// marked Serializable, so every field type must also be serializable for the whole closure to be
  /// serialized.
  /// </summary>
  [Serializable]
  internal sealed class EnumValuePathClosure : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    /// <summary>
    /// Hidden from debugger variable views so that inspecting a closure does not expand into its
    /// creator.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public EnumValuePathFactory parent;

    public SemanticAnalysis.NodePath ctx;
    public int id;
    public string name;
    public ObjectReference oref;
    /// <summary>
    /// The closure stores the Folded object itself rather than its Result, so Invoke reads Result
    /// only when it runs, not when the closure is constructed.
    /// </summary>
    public Folded<Tuple<Property, EnumValue>, IEnumerable<PositionalNode>> bacc;
    [DebuggerNonUserCode]
    internal EnumValuePathClosure(EnumValuePathFactory parent,
                 SemanticAnalysis.NodePath ctx,
                 int id,
                 string name,
                 ObjectReference oref,
                 Folded<Tuple<Property, EnumValue>, IEnumerable<PositionalNode>> bacc)
    {
      this.parent = parent;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.oref = oref;
      this.bacc = bacc;
    }
    /// <summary>
    /// Of the stored fields, only ctx and bacc feed the lookup; the positions come from the caller
    /// on each call.
    /// </summary>
    public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, bacc.Result);
  }
  /// <summary>
  /// Takes the context, name, accumulator and positions in a single call, so no intermediate
  /// closure is allocated per partial application.
  /// </summary>
  [Serializable]
  internal sealed class PropertyPathClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    /// <summary>
    /// The class has no fields, so one shared instance serves every caller.
    /// </summary>
    internal static readonly PropertyPathClosure Instance = new PropertyPathClosure();
    [DebuggerNonUserCode]
    internal PropertyPathClosure() { }
    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx,
                                                       string name,
                                                       Folded<Property, IEnumerable<PositionalNode>> pracc,
                                                       ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, pracc.Result);
  }
  /// <summary>
  /// Same shape as PropertyPathClosure, but it also accepts an ObjectReference; the collection step
  /// does not read it.
  /// </summary>
  [Serializable]
  internal sealed class ObjectPropertyPathClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ObjectReference, Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal static readonly ObjectPropertyPathClosure Instance = new ObjectPropertyPathClosure();
    [DebuggerNonUserCode]
    internal ObjectPropertyPathClosure() { }
    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx,
                                                       string name,
                                                       ObjectReference oref,
                                                       Folded<Property, IEnumerable<PositionalNode>> pracc,
                                                       ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, pracc.Result);
  }
  /// <summary>
  /// Accepts an integer id ahead of the name; as with the other variants, only ctx, p and
  /// pracc.Result reach CollectAtPositions.
  /// </summary>
  [Serializable]
  internal sealed class IdPropertyPathClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal static readonly IdPropertyPathClosure Instance = new IdPropertyPathClosure();
    [DebuggerNonUserCode]
    internal IdPropertyPathClosure() { }
    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx,
                                                       int id,
                                                       string name,
                                                       Folded<Property, IEnumerable<PositionalNode>> pracc,
                                                       ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, pracc.Result);
  }
  /// <summary>
  /// Takes five arguments and returns a function still waiting for positions. This lets a caller
  /// fix the context and accumulator first and supply positions later, possibly more than once.
  /// </summary>
  [Serializable]
  internal sealed class ObjectIdPropertyPathFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
  {
    internal static readonly ObjectIdPropertyPathFactory Instance = new ObjectIdPropertyPathFactory();
    [DebuggerNonUserCode]
    internal ObjectIdPropertyPathFactory() { }
    /// <summary>
    /// Each call allocates a new closure that captures this factory and all five arguments.
    /// </summary>
    [DebuggerNonUserCode]
    public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<PositionalNode>> pracc)
      => new ObjectIdPropertyPathClosure(this, ctx, id, name, oref, pracc);
  }
  /// <summary>
  /// Uses primary-constructor parameters, and each one is copied into a public field of the same
  /// name; Invoke reads the fields, not the parameters.
  /// </summary>
  [Serializable]
  internal sealed class ObjectIdPropertyPathClosure(ObjectIdPropertyPathFactory parent,
                            SemanticAnalysis.NodePath ctx,
                            int id,
                            string name,
                            ObjectReference oref,
                            Folded<Property, IEnumerable<PositionalNode>> pracc) : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ObjectIdPropertyPathFactory parent = parent;

    public SemanticAnalysis.NodePath ctx = ctx;

    public int id = id;

    public string name = name;
    public ObjectReference oref = oref;

    /// <summary>
    /// Like bacc in EnumValuePathClosure, this keeps the Folded object, so its Result is read each
    /// time Invoke runs.
    /// </summary>
    public Folded<Property, IEnumerable<PositionalNode>> pracc = pracc;

    /// <summary>
    /// Every call with a different position array performs a fresh CollectAtPositions lookup over
    /// the same context and accumulator.
    /// </summary>
    public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, pracc.Result);
  }
  /// <summary>
  /// Has the same signature and body as PropertyPathClosure, so the two produce identical results
  /// for identical arguments.
  /// </summary>
  [Serializable]
  internal sealed class NamedPropertyPathClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    internal static readonly NamedPropertyPathClosure Instance = new NamedPropertyPathClosure();
    [DebuggerNonUserCode]
    internal NamedPropertyPathClosure() { }
    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx,
                                                       string name,
                                                       Folded<Property, IEnumerable<PositionalNode>> pracc,
                                                       ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, pracc.Result);
  }
  /// <summary>
  /// Its accumulator is keyed by a Property paired with a DotNetAssembly rather than by a bare
  /// Property, but the result is passed on in the same way.
  /// </summary>
  [Serializable]
  internal sealed class AssemblyPathClosure : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Tuple<Property, DotNetAssembly>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
  {
    /// <summary>
    /// Stateless like the other multi-argument variants, so one static instance is enough.
    /// </summary>
    internal static readonly AssemblyPathClosure Instance = new AssemblyPathClosure();
    [DebuggerNonUserCode]
    internal AssemblyPathClosure() { }
    public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx,
                                                       string name,
                                                       Folded<Tuple<Property, DotNetAssembly>, IEnumerable<PositionalNode>> bacc,
                                                       ImmutableArray<Position> p)
      => NodePathClosures.CollectAtPositions(ctx, p, bacc.Result);
  }
}
