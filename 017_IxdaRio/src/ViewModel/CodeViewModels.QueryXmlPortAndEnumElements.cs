/*
 * Turns syntax trees of XML ports, queries, field groups, properties, expressions and enums into
 * sequences of Container values, one callback per node shape. Each callback receives the node
 * path, sometimes identifiers, references or positions, and the already-computed child results as
 * Folded values. It reads only their Result sequences and either passes one through or joins
 * several with SeqModule.Append, so every output is the children's containers laid end to end in
 * argument order. The stateless callbacks share one static Instance each, while the Initial
 * classes and the two closures keep their state in fields set once in the constructor.
 */
using Vallavan.Folder;
namespace IxdaRio.ViewModel
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Vallavan.Semantics;

  public static partial class CodeViewModels
  {
    internal sealed partial class FieldGroupModificationClosure : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// Stores all six arguments and keeps the first as parent; of these, Invoke reads only the
      /// three accumulators.
      /// </summary>
      [DebuggerNonUserCode]
      internal FieldGroupModificationClosure(CodeViewModels.FieldGroupModificationCombiner a, SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.Identifier, IEnumerable<CodeViewModels.Container>> aidacc, Vallavan.Syntax.FieldGroupModification fgm, Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<CodeViewModels.Container>> fieldsacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        this.parent = a;
        this.ctx = ctx;
        this.aidacc = aidacc;
        this.fgm = fgm;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The position array p is not used, so any set of positions gives the same output for the
      /// same captured accumulators.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Yields aidacc's containers, then fieldsacc's, then pacc's; for example, results [A], [B,
        // C] and [] yield A, B, C. Reordering the Append calls changes the order in which
        // consumers see containers.
        return SeqModule.Append<CodeViewModels.Container>(
          SeqModule.Append<CodeViewModels.Container>(
            aidacc.Result,
            fieldsacc.Result
          ),
          pacc.Result
        );
      }
    }

    /// <summary>
    /// Field groups add no containers of their own: the result is exactly what was built for the
    /// group's contents.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.FieldGroup, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// The class has no fields, so a single shared instance serves every call and nothing varies
      /// between uses.
      /// </summary>
      internal static readonly FieldGroupResult Instance = new FieldGroupResult();

      [DebuggerNonUserCode]
      internal FieldGroupResult()
      {
      }

      /// <summary>
      /// The three-argument Invoke on an OptimizedClosures base lets F# callers supply path,
      /// accumulator and positions in one call instead of through three curried calls.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.FieldGroup, IEnumerable<CodeViewModels.Container>> fgacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // The path and positions are ignored; only the child accumulator decides the output.
        return fgacc.Result;
      }
    }

    /// <summary>
    /// Does the same pass-through for query elements that FieldGroupResult does for field groups.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly QueryElementResult Instance = new QueryElementResult();

      [DebuggerNonUserCode]
      internal QueryElementResult()
      {
      }

      /// <summary>
      /// Returns eacc.Result unchanged, whatever ctx and p are.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>> eacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return eacc.Result;
      }
    }

    /// <summary>
    /// Holds a fixed sequence that Invoke hands back for any path, so the starting value of a query
    /// does not depend on where the node sits.
    /// </summary>
    [Serializable]
    internal sealed class QueryInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// Set once by the constructor. The same sequence object is returned on each call, so it is
      /// not copied per path.
      /// </summary>
      public IEnumerable<CodeViewModels.Container> initial;

      [DebuggerNonUserCode]
      internal QueryInitial(IEnumerable<CodeViewModels.Container> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// The ctx argument is not read. Two different paths get the same sequence instance.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    /// <summary>
    /// Combines the results of two query elements into one sequence, keeping their order.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly QueryElementAppend Instance = new QueryElementAppend();

      [DebuggerNonUserCode]
      internal QueryElementAppend()
      {
      }

      /// <summary>
      /// The path is not read; only the two accumulators matter.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>> e1acc, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>> e2acc)
      {
        // The first element's containers come before the second's; if e1acc yields [A, B] and
        // e2acc yields [C], the output is A, B, C.
        return SeqModule.Append<CodeViewModels.Container>(e1acc.Result, e2acc.Result);
      }
    }

    /// <summary>
    /// Passes the abstract query element's result through without adding anything.
    /// </summary>
    [Serializable]
    internal sealed class AbstractQueryElementResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.AbstractQueryElement, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly AbstractQueryElementResult Instance = new AbstractQueryElementResult();

      [DebuggerNonUserCode]
      internal AbstractQueryElementResult()
      {
      }

      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.AbstractQueryElement, IEnumerable<CodeViewModels.Container>> aqeacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return aqeacc.Result;
      }
    }

    /// <summary>
    /// For a query reference node, the identifier and object reference are accepted but not read,
    /// so the output comes from child accumulators alone.
    /// </summary>
    [Serializable]
    internal sealed class QueryReferenceAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly QueryReferenceAppend Instance = new QueryReferenceAppend();

      [DebuggerNonUserCode]
      internal QueryReferenceAppend()
      {
      }

      /// <summary>
      /// Five arguments arrive in one call through the optimized closure base. Of these, only qeacc
      /// and pracc affect the result.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Syntax.ObjectReference tref, Folded<Vallavan.Syntax.QueryElement, IEnumerable<CodeViewModels.Container>> qeacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pracc)
      {
        // Nested element containers precede property containers. Swapping the arguments would put
        // properties first.
        return SeqModule.Append<CodeViewModels.Container>(qeacc.Result, pracc.Result);
      }
    }

    /// <summary>
    /// Handles a node whose field is optional: the optional-identifier accumulator is treated like
    /// any other child result.
    /// </summary>
    [Serializable]
    internal sealed class OptionalFieldAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly OptionalFieldAppend Instance = new OptionalFieldAppend();

      [DebuggerNonUserCode]
      internal OptionalFieldAppend()
      {
      }

      /// <summary>
      /// The id argument is not used. Whether the option holds a value is already reflected in
      /// fieldacc.Result, which this method only appends to.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<CodeViewModels.Container>> fieldacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pracc)
      {
        return SeqModule.Append<CodeViewModels.Container>(fieldacc.Result, pracc.Result);
      }
    }

    /// <summary>
    /// Same shape as OptionalFieldAppend, but the field accumulator folds a plain identifier rather
    /// than an option.
    /// </summary>
    [Serializable]
    internal sealed class FieldIdentifierAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Identifier, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly FieldIdentifierAppend Instance = new FieldIdentifierAppend();

      [DebuggerNonUserCode]
      internal FieldIdentifierAppend()
      {
      }

      /// <summary>
      /// Field containers come first, then property containers; name is not read.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.Identifier, IEnumerable<CodeViewModels.Container>> fieldacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pracc)
      {
        return SeqModule.Append<CodeViewModels.Container>(fieldacc.Result, pracc.Result);
      }
    }

    /// <summary>
    /// Pass-through for XML port nodes, matching QueryElementResult on the query side.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly XmlPortNodeResult Instance = new XmlPortNodeResult();

      [DebuggerNonUserCode]
      internal XmlPortNodeResult()
      {
      }

      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Only nacc.Result is returned; ctx and p have no effect.
        return nacc.Result;
      }
    }

    /// <summary>
    /// Fixed starting sequence for XML port nodes, returned for any path in the same way as
    /// QueryInitial.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// Assigned in the constructor and returned by reference on each Invoke call.
      /// </summary>
      public IEnumerable<CodeViewModels.Container> initial;

      [DebuggerNonUserCode]
      internal XmlPortInitial(IEnumerable<CodeViewModels.Container> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// The ctx argument is not consulted.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    /// <summary>
    /// Joins two sibling XML port node results, keeping the first one's containers ahead of the
    /// second's.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly XmlPortNodeAppend Instance = new XmlPortNodeAppend();

      [DebuggerNonUserCode]
      internal XmlPortNodeAppend()
      {
      }

      /// <summary>
      /// Both accumulators are folded node results; the path is ignored.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> e1acc, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> e2acc)
      {
        // With e1acc yielding [X] and e2acc yielding [Y, Z], the output is X, Y, Z.
        return SeqModule.Append<CodeViewModels.Container>(e1acc.Result, e2acc.Result);
      }
    }

    /// <summary>
    /// Returns the abstract XML port node's accumulated containers unchanged.
    /// </summary>
    [Serializable]
    internal sealed class AbstractXmlPortNodeResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.AbstractXmlPortNode, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly AbstractXmlPortNodeResult Instance = new AbstractXmlPortNodeResult();

      [DebuggerNonUserCode]
      internal AbstractXmlPortNodeResult()
      {
      }

      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.AbstractXmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return nacc.Result;
      }
    }

    /// <summary>
    /// For an XML port node bound to an object reference, neither the name nor the table reference
    /// contributes containers; only the nested nodes and properties do.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortReferenceAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly XmlPortReferenceAppend Instance = new XmlPortReferenceAppend();

      [DebuggerNonUserCode]
      internal XmlPortReferenceAppend()
      {
      }

      /// <summary>
      /// Child node containers come first, then properties. The same order is used by
      /// XmlPortNodePropertyAppend.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Vallavan.Syntax.ObjectReference table, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        return SeqModule.Append<CodeViewModels.Container>(nacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Like XmlPortReferenceAppend, but for a node with no object reference argument.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodePropertyAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly XmlPortNodePropertyAppend Instance = new XmlPortNodePropertyAppend();

      [DebuggerNonUserCode]
      internal XmlPortNodePropertyAppend()
      {
      }

      /// <summary>
      /// The name is unused; nacc then pacc is appended.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        return SeqModule.Append<CodeViewModels.Container>(nacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Takes five arguments at once and returns a function still waiting for a Position. The
    /// combining work therefore happens only when that position is supplied.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionNodeFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, FSharpFunc<Vallavan.Syntax.Position, IEnumerable<CodeViewModels.Container>>>
    {
      internal static readonly ExpressionNodeFactory Instance = new ExpressionNodeFactory();

      [DebuggerNonUserCode]
      internal ExpressionNodeFactory()
      {
      }

      /// <summary>
      /// Packages the arguments and this factory into an ExpressionNodeClosure. Nothing is
      /// enumerated or appended at this step.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<Vallavan.Syntax.Position, IEnumerable<CodeViewModels.Container>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>> eacc, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        // Each call allocates a new closure, so captured accumulators from different nodes do not
        // share state.
        return new CodeViewModels.ExpressionNodeClosure(this, ctx, name, eacc, nacc, pacc);
      }
    }

    /// <summary>
    /// Holds the arguments captured by ExpressionNodeFactory until the expression's position
    /// arrives.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionNodeClosure : FSharpFunc<Vallavan.Syntax.Position, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// The fields are public and written only in the constructor. Invoke reads the three
      /// accumulators; owner, ctx and name are carried but not read here.
      /// </summary>
      public CodeViewModels.ExpressionNodeFactory owner;
      public SemanticAnalysis.NodePath ctx;
      public Vallavan.Syntax.Identifier name;
      public Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>> eacc;
      public Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc;
      public Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc;

      [DebuggerNonUserCode]
      internal ExpressionNodeClosure(CodeViewModels.ExpressionNodeFactory owner, SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>> eacc, Folded<Vallavan.Syntax.XmlPortNode, IEnumerable<CodeViewModels.Container>> nacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        this.owner = owner;
        this.ctx = ctx;
        this.name = name;
        this.eacc = eacc;
        this.nacc = nacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The expression position epos is ignored, so calling the closure with different positions
      /// gives the same sequence.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(Vallavan.Syntax.Position epos)
      {
        // The expression's containers come first, then nested XML port nodes, then properties. For
        // example, [E], [N1, N2] and [P] give E, N1, N2, P.
        return SeqModule.Append<CodeViewModels.Container>(
          SeqModule.Append<CodeViewModels.Container>(
            eacc.Result,
            nacc.Result
          ),
          pacc.Result
        );
      }
    }

    /// <summary>
    /// For a property node, returns the property accumulator and ignores the name.
    /// </summary>
    [Serializable]
    internal sealed class PropertyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly PropertyResult Instance = new PropertyResult();

      [DebuggerNonUserCode]
      internal PropertyResult()
      {
      }

      /// <summary>
      /// Returns pacc.Result as is; ctx and name are not read.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc)
      {
        return pacc.Result;
      }
    }

    /// <summary>
    /// Unlike ExpressionNodeFactory, takes the position as its fifth argument directly and returns
    /// the joined sequence without an intermediate closure.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, Vallavan.Syntax.Position, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly ExpressionPropertyAppend Instance = new ExpressionPropertyAppend();

      [DebuggerNonUserCode]
      internal ExpressionPropertyAppend()
      {
      }

      /// <summary>
      /// The path, name and epos are ignored.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.Expression, IEnumerable<CodeViewModels.Container>> eacc, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>> pacc, Vallavan.Syntax.Position epos)
      {
        // Expression containers precede property containers.
        return SeqModule.Append<CodeViewModels.Container>(eacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Fixed starting sequence for enum nodes, with the same behaviour as QueryInitial and
    /// XmlPortInitial.
    /// </summary>
    [Serializable]
    internal sealed class EnumInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<CodeViewModels.Container>>
    {
      public IEnumerable<CodeViewModels.Container> initial;

      [DebuggerNonUserCode]
      internal EnumInitial(IEnumerable<CodeViewModels.Container> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx)
      {
        // Returns the stored sequence regardless of ctx.
        return initial;
      }
    }

    /// <summary>
    /// Joins the results of two enum values in order.
    /// </summary>
    [Serializable]
    internal sealed class EnumValueAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Vallavan.Syntax.EnumValue, IEnumerable<CodeViewModels.Container>>, Folded<Vallavan.Syntax.EnumValue, IEnumerable<CodeViewModels.Container>>, IEnumerable<CodeViewModels.Container>>
    {
      internal static readonly EnumValueAppend Instance = new EnumValueAppend();

      [DebuggerNonUserCode]
      internal EnumValueAppend()
      {
      }

      /// <summary>
      /// Only the two accumulators are used; the path is not.
      /// </summary>
      public override IEnumerable<CodeViewModels.Container> Invoke(SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.EnumValue, IEnumerable<CodeViewModels.Container>> ev1acc, Folded<Vallavan.Syntax.EnumValue, IEnumerable<CodeViewModels.Container>> ev2acc)
      {
        // ev1acc's containers are yielded before ev2acc's.
        return SeqModule.Append<CodeViewModels.Container>(ev1acc.Result, ev2acc.Result);
      }
    }

    [Serializable]
    internal sealed partial class EnumValueResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, IEnumerable<CodeViewModels.Container>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<CodeViewModels.Container>>
    {
      /// <summary>
      /// The parameterless constructor sets no state, so instances of this type carry no per-node
      /// data.
      /// </summary>
      [DebuggerNonUserCode]
      internal EnumValueResult()
      {
      }
    }
  }
}
