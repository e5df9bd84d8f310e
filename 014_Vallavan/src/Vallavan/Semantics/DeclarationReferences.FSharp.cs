/*
 * Combines partial results from a fold over syntax nodes, where each node kind yields an optional
 * NodePath. Each class reads the Result of one or more Folded accumulators when Invoke runs, not
 * when the object is built. It then either passes a single result through or returns the first one
 * that holds a value, in a fixed priority order. Stateless combiners expose one shared Instance,
 * while the resolver classes capture accumulators and context so they can be run later against an
 * array of positions. Every Invoke shown here ignores its context, identifier, reference and
 * position arguments and decides only from the accumulator results.
 */
using Vallavan;
using Vallavan.Syntax;
using Vallavan.Folder;
using System.Collections.Immutable;
using static Vallavan.Semantics.SemanticAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
  /// <summary>
  /// A function from a position array to an optional NodePath for a field-list-plus-property node.
  /// A match found among the fields wins over one found among the properties.
  /// </summary>
  [System.Serializable]
  internal sealed class FieldThenPropertyResolver : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public CreateNumberedIdentifierResolver Owner;

    public NodePath ctx;

    public FSharpOption<int> Index;

    public Identifier id;

    /// <summary>
    /// Folded result over the node's identifier list; it is checked first.
    /// </summary>
    public Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc;

    /// <summary>
    /// Folded result over the node's properties; it is used only when the field list found nothing.
    /// </summary>
    public Folded<Property, FSharpValueOption<NodePath>> pacc;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal FieldThenPropertyResolver(CreateNumberedIdentifierResolver owner, NodePath ctx, FSharpOption<int> index, Identifier id, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
    {
      this.Owner = owner;
      this.ctx = ctx;
      this.Index = index;
      this.id = id;
      this.fieldsacc = fieldsacc;
      this.pacc = pacc;
    }
    public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
    {
      // Both results are read before the comparison, so each accumulator's Result is evaluated on
      // every call, even when the first already holds a value.
      FSharpValueOption<NodePath> af = fieldsacc.Result;
      FSharpValueOption<NodePath> ap = pacc.Result;
      // If fields give ValueNone and properties give ValueSome(q), q is returned. If both are
      // ValueNone, ValueNone is returned, so a missing match never becomes an error here.
      if (af.IsNone)
        return ap;

      return af;
    }
  }

  /// <summary>
  /// Five-argument combiner for a field-group modification. Taking all five arguments in one Invoke
  /// avoids building a chain of partial applications, and it returns a resolver that still waits
  /// for the position array.
  /// </summary>
  [System.Serializable]
  internal sealed class ModificationFolderFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, FieldGroupModification, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ModificationFolderFactory()
    {
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
    {
      // The accumulators are captured as they are, so their results are read only when the
      // returned resolver is invoked.
      return new ModificationResolver(this, ctx, aidacc, fgm, fieldsacc, pacc);
    }
    /// <summary>
    /// The factory holds no state, so one shared instance serves every node.
    /// </summary>
    internal static readonly ModificationFolderFactory Instance = new ModificationFolderFactory();
  }

  /// <summary>
  /// Resolver for a field-group modification with a three-level priority: the modification's own
  /// identifier first, then its field list, then its properties.
  /// </summary>
  [System.Serializable]
  internal sealed class ModificationResolver : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ModificationFolderFactory Owner;

    public NodePath ctx;

    /// <summary>
    /// Folded result over the identifier of the field group being modified; it has the highest
    /// priority.
    /// </summary>
    public Folded<Identifier, FSharpValueOption<NodePath>> aidacc;

    public FieldGroupModification fgm;

    public Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc;

    public Folded<Property, FSharpValueOption<NodePath>> pacc;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ModificationResolver(ModificationFolderFactory owner, NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
    {
      this.Owner = owner;
      this.ctx = ctx;
      this.aidacc = aidacc;
      this.fgm = fgm;
      this.fieldsacc = fieldsacc;
      this.pacc = pacc;
    }
    public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
    {
      FSharpValueOption<NodePath> aid = aidacc.Result;
      FSharpValueOption<NodePath> afs = fieldsacc.Result;
      // The identifier result is preferred over the field list. With aid = ValueNone and afs =
      // ValueSome(f), found becomes f, and pacc is consulted only if both are ValueNone.
      FSharpValueOption<NodePath> found = aid.IsNone ? afs : aid;
      FSharpValueOption<NodePath> ap = pacc.Result;
      // The property result is the last fallback. It is read above even when found already has a
      // value.
      if (found.IsNone)
        return ap;

      return found;
    }
  }

  /// <summary>
  /// Passes a field group's folded result through unchanged; nothing is added at this level.
  /// </summary>
  [System.Serializable]
  internal sealed class FieldGroupResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<FieldGroup, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal FieldGroupResultSelector()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<FieldGroup, FSharpValueOption<NodePath>> fgacc, ImmutableArray<Position> p)
    {
      return fgacc.Result;
    }
    internal static readonly FieldGroupResultSelector Instance = new FieldGroupResultSelector();
  }

  [System.Serializable]
  internal sealed class QueryElementResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<QueryElement, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal QueryElementResultSelector()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<QueryElement, FSharpValueOption<NodePath>> eacc, ImmutableArray<Position> p)
    {
      return eacc.Result;
    }
    internal static readonly QueryElementResultSelector Instance = new QueryElementResultSelector();
  }

  /// <summary>
  /// A one-argument function that returns the value it was built with, whatever context it
  /// receives. It lets a fixed starting result act as the seed of a fold.
  /// </summary>
  [System.Serializable]
  internal sealed class ConstantPathResolver2 : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpValueOption<NodePath> initial;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ConstantPathResolver2(FSharpValueOption<NodePath> initial)
    {
      this.initial = initial;
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Joins the results of two sibling query elements. The earlier sibling wins, so folding a list
  /// of elements with it keeps the first match in order. For example, ValueNone then ValueSome(b)
  /// gives b, and ValueSome(a) then ValueSome(b) gives a.
  /// </summary>
  [System.Serializable]
  internal sealed class QueryElementFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Folded<QueryElement, FSharpValueOption<NodePath>>, Folded<QueryElement, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal QueryElementFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<QueryElement, FSharpValueOption<NodePath>> e1acc, Folded<QueryElement, FSharpValueOption<NodePath>> e2acc)
    {
      FSharpValueOption<NodePath> acc = e1acc.Result;
      FSharpValueOption<NodePath> af = e2acc.Result;
      if (acc.IsNone)
        return af;

      return acc;
    }
    internal static readonly QueryElementFirstMatch Instance = new QueryElementFirstMatch();
  }

  /// <summary>
  /// Passes an abstract query element's folded result through unchanged.
  /// </summary>
  [System.Serializable]
  internal sealed class AbstractQueryResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<AbstractQueryElement, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal AbstractQueryResultSelector()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<AbstractQueryElement, FSharpValueOption<NodePath>> aqeacc, ImmutableArray<Position> p)
    {
      return aqeacc.Result;
    }
    internal static readonly AbstractQueryResultSelector Instance = new AbstractQueryResultSelector();
  }

  /// <summary>
  /// For a query element that has an identifier and an object reference, a match inside the nested
  /// query elements is preferred over one in the element's properties. The identifier and reference
  /// are not consulted.
  /// </summary>
  [System.Serializable]
  internal sealed class QueryPropertyFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<QueryElement, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal QueryPropertyFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, ObjectReference tref, Folded<QueryElement, FSharpValueOption<NodePath>> qeacc, Folded<Property, FSharpValueOption<NodePath>> pracc)
    {
      FSharpValueOption<NodePath> aq = qeacc.Result;
      FSharpValueOption<NodePath> ap = pracc.Result;
      if (aq.IsNone)
        return ap;

      return aq;
    }
    internal static readonly QueryPropertyFirstMatch Instance = new QueryPropertyFirstMatch();
  }

  /// <summary>
  /// For a node with an optional field identifier, a match in that field wins over one in the
  /// node's properties. When the field is absent, the field accumulator is expected to give
  /// ValueNone, so the property result is returned.
  /// </summary>
  [System.Serializable]
  internal sealed class OptionalFieldPropertyFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal OptionalFieldPropertyFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>> fieldacc, Folded<Property, FSharpValueOption<NodePath>> pracc)
    {
      FSharpValueOption<NodePath> af = fieldacc.Result;
      FSharpValueOption<NodePath> ap = pracc.Result;
      if (af.IsNone)
        return ap;

      return af;
    }
    internal static readonly OptionalFieldPropertyFirstMatch Instance = new OptionalFieldPropertyFirstMatch();
  }

  /// <summary>
  /// Same priority as the optional-field combiner, but for a node whose field identifier is always
  /// present.
  /// </summary>
  [System.Serializable]
  internal sealed class FieldPropertyFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal FieldPropertyFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier name, Folded<Identifier, FSharpValueOption<NodePath>> fieldacc, Folded<Property, FSharpValueOption<NodePath>> pracc)
    {
      FSharpValueOption<NodePath> af = fieldacc.Result;
      FSharpValueOption<NodePath> ap = pracc.Result;
      if (af.IsNone)
        return ap;

      return af;
    }
    internal static readonly FieldPropertyFirstMatch Instance = new FieldPropertyFirstMatch();
  }

  /// <summary>
  /// Passes an XmlPort node's folded result through unchanged.
  /// </summary>
  [System.Serializable]
  internal sealed class XmlPortNodeResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<XmlPortNode, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal XmlPortNodeResultSelector()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc, ImmutableArray<Position> p)
    {
      return nacc.Result;
    }
    internal static readonly XmlPortNodeResultSelector Instance = new XmlPortNodeResultSelector();
  }

  /// <summary>
  /// Like ConstantPathResolver2, this returns the stored initial value for any context. It seeds
  /// folds over XmlPort nodes.
  /// </summary>
  [System.Serializable]
  internal sealed class InitialPathResolver : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpValueOption<NodePath> initial;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal InitialPathResolver(FSharpValueOption<NodePath> initial)
    {
      this.initial = initial;
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Joins two sibling XmlPort node results with the earlier one winning. Folding a sequence of
  /// nodes therefore keeps the first match from the left.
  /// </summary>
  [System.Serializable]
  internal sealed class XmlPortNodeFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Folded<XmlPortNode, FSharpValueOption<NodePath>>, Folded<XmlPortNode, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal XmlPortNodeFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<XmlPortNode, FSharpValueOption<NodePath>> e1acc, Folded<XmlPortNode, FSharpValueOption<NodePath>> e2acc)
    {
      FSharpValueOption<NodePath> acc = e1acc.Result;
      FSharpValueOption<NodePath> af = e2acc.Result;
      if (acc.IsNone)
        return af;

      return acc;
    }
    internal static readonly XmlPortNodeFirstMatch Instance = new XmlPortNodeFirstMatch();
  }

  /// <summary>
  /// Passes an abstract XmlPort node's folded result through unchanged.
  /// </summary>
  [System.Serializable]
  internal sealed class AbstractXmlPortResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<AbstractXmlPortNode, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal AbstractXmlPortResultSelector()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<AbstractXmlPortNode, FSharpValueOption<NodePath>> nacc, ImmutableArray<Position> p)
    {
      return nacc.Result;
    }
    internal static readonly AbstractXmlPortResultSelector Instance = new AbstractXmlPortResultSelector();
  }

  /// <summary>
  /// For a named XmlPort node with a table reference, a match among its child nodes is preferred
  /// over one in its properties.
  /// </summary>
  [System.Serializable]
  internal sealed class NamedXmlPortPropertyMatch : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<XmlPortNode, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal NamedXmlPortPropertyMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
    {
      FSharpValueOption<NodePath> an = nacc.Result;
      FSharpValueOption<NodePath> ap = pacc.Result;
      if (an.IsNone)
        return ap;

      return an;
    }
    internal static readonly NamedXmlPortPropertyMatch Instance = new NamedXmlPortPropertyMatch();
  }

  /// <summary>
  /// The same child-before-property order as the table-referencing variant, for a named XmlPort
  /// node with no object reference.
  /// </summary>
  [System.Serializable]
  internal sealed class NamedXmlPortFirstMatch : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<XmlPortNode, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal NamedXmlPortFirstMatch()
    {
    }
    public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier name, Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
    {
      FSharpValueOption<NodePath> an = nacc.Result;
      FSharpValueOption<NodePath> ap = pacc.Result;
      if (an.IsNone)
        return ap;

      return an;
    }
    internal static readonly NamedXmlPortFirstMatch Instance = new NamedXmlPortFirstMatch();
  }

  [System.Serializable]
  internal sealed partial class ExpressionPositionResolver : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, FSharpValueOption<NodePath>>, Folded<XmlPortNode, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<Position, FSharpValueOption<NodePath>>>
  {
    /// <summary>
    /// Takes no arguments and stores nothing, so any instance behaves the same.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ExpressionPositionResolver()
    {
    }
  }
}
