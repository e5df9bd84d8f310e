/*
 * Gathers declaration links from query and XmlPort syntax trees by supplying fold callbacks, each
 * receiving its children's folded results. Node combiners join their children's link sequences
 * with F# Seq.append, which defers enumeration until the caller reads the result. Positioned
 * wrappers hand their inner result through unchanged. The two Initial functions build the starting
 * function for a fold.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;

using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio
{
  [RequireQualifiedAccess]
  public static partial class DeclarationSearch
  {
    /// <summary>
    /// Keeps source order: the first field group's links come before the second's. For example, if
    /// fg1 yields [a] and fg2 yields [b, c], the result is [a, b, c].
    /// </summary>
    internal static IEnumerable<Link> declarationSearchFieldGroupAcc(NodePath ctx,
      Folded<FieldGroup, IEnumerable<Link>> fg1acc,
      Folded<FieldGroup, IEnumerable<Link>> fg2acc)
    {
      return SeqModule.Append(fg1acc.Result, fg2acc.Result);
    }

    /// <summary>
    /// Returns a function that yields the field list's links followed by the property links,
    /// whatever position array it is given. The result is wrapped this way so the caller can apply
    /// positions later.
    /// </summary>
    internal static FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> declarationSearchFieldAcc(NodePath ctx,
      FSharpOption<int> no,
      Identifier id,
      Folded<FSharpList<Identifier>, IEnumerable<Link>> fieldsacc,
      Folded<Property, IEnumerable<Link>> pacc)
    {
      return FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>.FromConverter(
        p => SeqModule.Append(fieldsacc.Result, pacc.Result));
    }

    /// <summary>
    /// Chains three sequences in order: identifier links, field links, then property links. The
    /// nested Append gives (aid ++ fields) ++ props, which enumerates the same as aid ++ (fields ++
    /// props).
    /// </summary>
    internal static FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> declarationSearchFieldGroupModificationPositionedAcc(NodePath ctx,
      Folded<Identifier, IEnumerable<Link>> aidacc,
      FieldGroupModification fgm,
      Folded<FSharpList<Identifier>, IEnumerable<Link>> fieldsacc,
      Folded<Property, IEnumerable<Link>> pacc)
    {
      return FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>.FromConverter(
        p => SeqModule.Append(SeqModule.Append(aidacc.Result, fieldsacc.Result), pacc.Result));
    }

    /// <summary>
    /// A position wrapper adds no links of its own, so the inner field group's result is the
    /// answer.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchFieldGroupPositionedAcc(NodePath ctx,
      Folded<FieldGroup, IEnumerable<Link>> fgacc,
      ImmutableArray<Position> p)
    {
      return fgacc.Result;
    }

    internal static IEnumerable<Link> declarationSearchQueryElementPositionedAcc(NodePath ctx,
      Folded<QueryElement, IEnumerable<Link>> eacc,
      ImmutableArray<Position> p)
    {
      return eacc.Result;
    }

    /// <summary>
    /// Builds a constant function, so every node path gets the same initial sequence.
    /// </summary>
    internal static FSharpFunc<NodePath, IEnumerable<Link>> declarationSearchQueryInitial(IEnumerable<Link> initial)
    {
      return FSharpFunc<NodePath, IEnumerable<Link>>.FromConverter(ctx => initial);
    }

    /// <summary>
    /// Query element pairs combine the same way as field groups: all of e1's links, then all of
    /// e2's.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchQueryElementAcc(NodePath ctx,
      Folded<QueryElement, IEnumerable<Link>> e1acc,
      Folded<QueryElement, IEnumerable<Link>> e2acc)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static IEnumerable<Link> declarationSearchAbstractQueryElementAcc(NodePath ctx,
      Folded<AbstractQueryElement, IEnumerable<Link>> aqeacc,
      ImmutableArray<Position> p)
    {
      return aqeacc.Result;
    }

    /// <summary>
    /// Only the nested elements and properties contribute links here. The table's identifier and
    /// object reference add nothing to the output.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchQueryTableAcc(NodePath ctx,
      Identifier id,
      ObjectReference tref,
      Folded<QueryElement, IEnumerable<Link>> qeacc,
      Folded<Property, IEnumerable<Link>> pracc)
    {
      return SeqModule.Append(qeacc.Result, pracc.Result);
    }

    /// <summary>
    /// The optional field's folded result already covers the case where no identifier is present.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchOptionalFieldAcc(NodePath ctx,
      Identifier id,
      Folded<FSharpOption<Identifier>, IEnumerable<Link>> fieldacc,
      Folded<Property, IEnumerable<Link>> pracc)
    {
      return SeqModule.Append(fieldacc.Result, pracc.Result);
    }

    internal static IEnumerable<Link> declarationSearchNamedFieldAcc(NodePath ctx,
      Identifier name,
      Folded<Identifier, IEnumerable<Link>> fieldacc,
      Folded<Property, IEnumerable<Link>> pracc)
    {
      return SeqModule.Append(fieldacc.Result, pracc.Result);
    }

    /// <summary>
    /// Passes the XmlPort node's result through, as the query element wrapper does.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchXmlPortNodePositionedAcc(NodePath ctx,
      Folded<XmlPortNode, IEnumerable<Link>> nacc,
      ImmutableArray<Position> p)
    {
      return nacc.Result;
    }

    /// <summary>
    /// Mirrors the query initial function for XmlPort folds.
    /// </summary>
    internal static FSharpFunc<NodePath, IEnumerable<Link>> declarationSearchXmlPortInitial(IEnumerable<Link> initial)
    {
      return FSharpFunc<NodePath, IEnumerable<Link>>.FromConverter(ctx => initial);
    }

    internal static IEnumerable<Link> declarationSearchXmlPortNodeAcc(NodePath ctx,
      Folded<XmlPortNode, IEnumerable<Link>> e1acc,
      Folded<XmlPortNode, IEnumerable<Link>> e2acc)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }

    internal static IEnumerable<Link> declarationSearchAbstractXmlPortNodeAcc(NodePath ctx,
      Folded<AbstractXmlPortNode, IEnumerable<Link>> nacc,
      ImmutableArray<Position> p)
    {
      return nacc.Result;
    }

    /// <summary>
    /// Child node links come before property links, matching the query table order.
    /// </summary>
    internal static IEnumerable<Link> declarationSearchXmlTableAcc(NodePath ctx,
      Identifier id,
      ObjectReference tref,
      Folded<XmlPortNode, IEnumerable<Link>> nacc,
      Folded<Property, IEnumerable<Link>> pracc)
    {
      return SeqModule.Append(nacc.Result, pracc.Result);
    }
  }
}
