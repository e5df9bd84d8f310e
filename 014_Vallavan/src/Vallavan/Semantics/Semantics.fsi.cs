/*
 * Each class here is an F# function object that resolves a reference inside one kind of syntax
 * node, returning an FSharpValueOption<NodePath>. It first asks
 * Item_from_string_Identifier_NodePath_ to look up the node's own identifier, using the localKey
 * captured at construction and the ctx path. If that gives ValueSome, that path is returned;
 * otherwise the code falls back to the Result of one or two child folds, in a fixed order.
 * DataItemMatch, ReportColumnMatch and NamedFieldListMatch take their arguments in two stages: the
 * first call stores the parts in a closure, and the lookup only runs when the closure gets the
 * position array. localKey is the only state, and it is set once in each constructor.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Folder; using static Vallavan.Folder.Folder;

namespace Vallavan.Semantics
{
  public static partial class DeclarationReferenceExtensions
  {
    /// <summary>
    /// Resolves a node with an optional name and a list of views. The name to look up is the
    /// optional identifier if present, else keywordId. A hit from that lookup wins; otherwise the
    /// views fold's Result is returned. The Positioning argument is accepted but never read.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionalNameThenViewsMatch : FSharpFunc<NodePath, Positioning, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, Identifier, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Key passed to every lookup this instance makes. It is assigned only in the constructor,
      /// and every class in this set holds one in the same way.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal OptionalNameThenViewsMatch(int localKey)
      {
        this.localKey = localKey;
      }

      /// <summary>
      /// Trace: if idOptacc.Source is None and keywordId names X, X is looked up under ctx. If that
      /// gives ValueNone, viewacc.Result is returned, and that result can itself be ValueNone.
      /// </summary>
      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>> idOptacc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> viewacc, Identifier keywordId)
      {
        int e = localKey;
        FSharpValueOption<NodePath> a;
        {
          FSharpOption<Identifier> b = idOptacc.Source;
          // F# represents None as null, so this null test is the None check. A present name always
          // replaces keywordId, even if the name does not resolve.
          Identifier f = b != null ? b.Value : keywordId;
          a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(e, f, ctx);
        }
        // The views result is read whether or not the lookup succeeded, but it is only returned on
        // a miss.
        FSharpValueOption<NodePath> d = viewacc.Result;
        // FSharpValueOption gives ValueSome Tag 1 and ValueNone Tag 0, so Tag 1 means the node's
        // own identifier resolved and takes priority.
        return a.Tag == 1 ? a : d;
      }
    }

    /// <summary>
    /// Resolves a node that has an identifier and properties. The node's own identifier is tried
    /// first, then the folded properties result.
    /// </summary>
    [System.Serializable]
    internal sealed class IdentifierThenPropertiesMatch : FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode]
      internal IdentifierThenPropertiesMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> idacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        // The identifier is taken from idacc.Source, the identifier value itself, rather than from
        // idacc.Result.
        FSharpValueOption<NodePath> a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, idacc.Source, ctx);
        FSharpValueOption<NodePath> b = pacc.Result;
        // If both the lookup and the properties result are ValueNone, ValueNone is returned.
        return a.Tag == 1 ? a : b;
      }
    }

    /// <summary>
    /// Same rule as OptionalNameThenViewsMatch, but for views that carry a plain identifier list: the optional name is
    /// used, else keywordId, else the folded list result.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionalNameThenIdentifierListMatch : FSharpFunc<NodePath, Positioning, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>>, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, Identifier, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Lookup key, set only by the constructor.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal OptionalNameThenIdentifierListMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpValueOption<NodePath>> idOptacc, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> viewacc, Identifier keywordId)
      {
        int e = localKey;
        FSharpValueOption<NodePath> a;
        {
          FSharpOption<Identifier> b = idOptacc.Source;
          // keywordId is only the name to try when no explicit name exists; it is not looked up as
          // a separate fallback.
          Identifier f = b != null ? b.Value : keywordId;
          a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(e, f, ctx);
        }
        FSharpValueOption<NodePath> d = viewacc.Result;
        // The folded list result is only used when the chosen name fails to resolve.
        return a.Tag == 1 ? a : d;
      }
    }

    /// <summary>
    /// Curried in two stages. The first call captures the node's parts in a DataItemMatchAtPositions closure, and the
    /// positions argument arrives in a second call.
    /// </summary>
    [System.Serializable]
    internal sealed class DataItemMatch : FSharpFunc<NodePath, Identifier, ObjectReference, Folded<ReportDataItemElement, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
      /// <summary>
      /// Key handed to each DataItemMatchAtPositions closure, which reads it back through its outer
      /// field.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal DataItemMatch(int localKey)
      {
        this.localKey = localKey;
      }

      /// <summary>
      /// No lookup happens here. Each call builds a new closure, and the lookup runs every time
      /// that closure is applied to a position array.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, FSharpValueOption<NodePath>> eltacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        return new DataItemMatchAtPositions(localKey, this, ctx, id, tref, eltacc, pacc);
      }
    }

    /// <summary>
    /// Closure for DataItemMatch. The priority order is this node's id first, then the data item elements,
    /// then the properties.
    /// </summary>
    [System.Serializable]
    internal sealed class DataItemMatchAtPositions : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Copy of the creating DataItemMatch's key. Invoke reads outer.localKey instead, and both
      /// hold the same value.
      /// </summary>
      public int localKey;

      /// <summary>
      /// Back-reference to the DataItemMatch that built this closure, kept so Invoke can read its
      /// key.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationReferenceExtensions.DataItemMatch outer;

      public NodePath ctx;

      public Identifier id;

      public ObjectReference tref;

      public Folded<ReportDataItemElement, FSharpValueOption<NodePath>> eltacc;

      public Folded<Property, FSharpValueOption<NodePath>> pacc;

      [DebuggerNonUserCode]
      internal DataItemMatchAtPositions(int localKey, DeclarationReferenceExtensions.DataItemMatch a, NodePath ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, FSharpValueOption<NodePath>> eltacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        this.localKey = localKey;
        outer = a;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The position array p is not used. Trace: if the id lookup gives ValueNone and
      /// eltacc.Result is ValueSome(path), path is returned. pacc.Result is still read on the line
      /// before the return.
      /// </summary>
      public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
      {
        FSharpValueOption<NodePath> a;
        DeclarationReferenceExtensions.DataItemMatch a2 = outer;
        NodePath b = ctx;
        Identifier c = id;
        ObjectReference d = tref;
        Folded<ReportDataItemElement, FSharpValueOption<NodePath>> e = eltacc;
        Folded<Property, FSharpValueOption<NodePath>> f = pacc;
        FSharpValueOption<NodePath> g;
        {
          FSharpValueOption<NodePath> h;
          // outer.localKey is used rather than this.localKey. Both come from the same DataItemMatch value,
          // so they hold the same key.
          h = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(a2.localKey, c, b);
          FSharpValueOption<NodePath> i = e.Result;
          // The first two steps are merged here: the own id beats the data item elements.
          g = h.Tag == 1 ? h : i;
        }

        a = g;
        // g is reused to hold the properties result, which only wins if neither earlier step
        // produced ValueSome.
        g = f.Result;
        return a.Tag == 1 ? a : g;
      }
    }

    /// <summary>
    /// Two-stage resolver like DataItemMatch, with expressions in place of data item elements. epos is
    /// captured but plays no part in the lookup.
    /// </summary>
    [System.Serializable]
    internal sealed class ReportColumnMatch : FSharpFunc<NodePath, Identifier, Folded<Expression, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, Position, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
      /// <summary>
      /// Key that each ReportColumnMatchAtPositions closure reads back through outer.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal ReportColumnMatch(int localKey)
      {
        this.localKey = localKey;
      }

      /// <summary>
      /// Builds a new closure that holds every argument, including epos. The lookup is deferred
      /// until the closure gets the position array.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Identifier id, Folded<Expression, FSharpValueOption<NodePath>> eacc, Folded<Property, FSharpValueOption<NodePath>> pacc, Position epos)
      {
        return new ReportColumnMatchAtPositions(localKey, this, ctx, id, eacc, pacc, epos);
      }
    }

    /// <summary>
    /// Closure for ReportColumnMatch. The order is the own id, then the folded expression result, then the folded
    /// property result.
    /// </summary>
    [System.Serializable]
    internal sealed class ReportColumnMatchAtPositions : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      /// <summary>
      /// Back-reference to the ReportColumnMatch that built this closure; its localKey is the one
      /// passed to the lookup.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationReferenceExtensions.ReportColumnMatch outer;

      public NodePath ctx;

      public Identifier id;

      public Folded<Expression, FSharpValueOption<NodePath>> eacc;

      public Folded<Property, FSharpValueOption<NodePath>> pacc;

      public Position epos;

      [DebuggerNonUserCode]
      internal ReportColumnMatchAtPositions(int localKey, DeclarationReferenceExtensions.ReportColumnMatch a, NodePath ctx, Identifier id, Folded<Expression, FSharpValueOption<NodePath>> eacc, Folded<Property, FSharpValueOption<NodePath>> pacc, Position epos)
      {
        this.localKey = localKey;
        outer = a;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      /// <summary>
      /// The position array p is not read. Both eacc.Result and pacc.Result are read on every call,
      /// but only one of the three candidates is returned.
      /// </summary>
      public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
      {
        FSharpValueOption<NodePath> a;
        DeclarationReferenceExtensions.ReportColumnMatch a2 = outer;
        NodePath b = ctx;
        Identifier c = id;
        Folded<Expression, FSharpValueOption<NodePath>> d = eacc;
        Folded<Property, FSharpValueOption<NodePath>> e = pacc;
        Position f = epos;
        FSharpValueOption<NodePath> g;
        {
          FSharpValueOption<NodePath> h;
          h = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(a2.localKey, c, b);
          FSharpValueOption<NodePath> i = d.Result;
          // The own id beats the folded expression result.
          g = h.Tag == 1 ? h : i;
        }

        a = g;
        g = e.Result;
        // a already holds the winner of the id and expression steps. The properties result is
        // returned only when both of those were ValueNone.
        return a.Tag == 1 ? a : g;
      }
    }

    /// <summary>
    /// Resolves a label by its identifier alone. str, attrs and the positions are ignored, and
    /// there is no fallback, so a missed lookup returns ValueNone directly.
    /// </summary>
    [System.Serializable]
    internal sealed class LabelMatch : FSharpFunc<NodePath, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Lookup key, set only by the constructor.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal LabelMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, string str, FSharpOption<LabelAttributes> attrs, ImmutableArray<Position> p)
      {
        return DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Same as LabelMatch: only id is resolved, and the list of identifier-equals-string pairs is not
    /// searched.
    /// </summary>
    [System.Serializable]
    internal sealed class IdentifierWithStringPairsMatch : FSharpFunc<NodePath, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Lookup key, set only by the constructor.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal IdentifierWithStringPairsMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
      {
        // idss and p are never read, so only the node's own identifier can produce a match.
        return DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, id, ctx);
      }
    }

    /// <summary>
    /// Resolves a node with an identifier and report columns. The own identifier comes first, then
    /// the folded columns result.
    /// </summary>
    [System.Serializable]
    internal sealed class IdentifierThenColumnsMatch : FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<ReportColumns, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode]
      internal IdentifierThenColumnsMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> idacc, Folded<ReportColumns, FSharpValueOption<NodePath>> rcacc)
      {
        // The identifier is taken from idacc.Source, as in the other single-stage matchers.
        FSharpValueOption<NodePath> a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, idacc.Source, ctx);
        FSharpValueOption<NodePath> b = rcacc.Result;
        // Returns the column result only when the identifier lookup gives ValueNone.
        return a.Tag == 1 ? a : b;
      }
    }

    /// <summary>
    /// Resolves a data item that contains nested data items. The own identifier comes first, then
    /// the folded nested data items result. The pos argument is not used.
    /// </summary>
    [System.Serializable]
    internal sealed class DataItemThenNestedDataItemsMatch : FSharpFunc<NodePath, Positioning, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<ReportDataItems, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode]
      internal DataItemThenNestedDataItemsMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning pos, Folded<Identifier, FSharpValueOption<NodePath>> idacc, Folded<ReportDataItems, FSharpValueOption<NodePath>> rdiacc)
      {
        FSharpValueOption<NodePath> a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, idacc.Source, ctx);
        FSharpValueOption<NodePath> b = rdiacc.Result;
        // Nested data items are only consulted when this item's own identifier misses.
        return a.Tag == 1 ? a : b;
      }
    }

    /// <summary>
    /// Same shape as IdentifierThenPropertiesMatch: the own identifier first, then the folded properties.
    /// </summary>
    [System.Serializable]
    internal sealed class SecondIdentifierThenPropertiesMatch : FSharpFunc<NodePath, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      [DebuggerNonUserCode]
      internal SecondIdentifierThenPropertiesMatch(int localKey)
      {
        this.localKey = localKey;
      }

      public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Identifier, FSharpValueOption<NodePath>> idacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        // The identifier is taken from idacc.Source, and the lookup uses the same localKey rule as
        // the other matchers.
        FSharpValueOption<NodePath> a = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(localKey, idacc.Source, ctx);
        FSharpValueOption<NodePath> b = pacc.Result;
        return a.Tag == 1 ? a : b;
      }
    }

    /// <summary>
    /// Two-stage resolver for a named field list with properties. The first call captures the
    /// parts, and the returned closure does the lookup once it is given the positions.
    /// </summary>
    [System.Serializable]
    internal sealed class NamedFieldListMatch : FSharpFunc<NodePath, bool, Identifier, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
      public int localKey;

      [DebuggerNonUserCode]
      internal NamedFieldListMatch(int localKey)
      {
        this.localKey = localKey;
      }

      /// <summary>
      /// _enabled is captured into the closure along with the other parts, but it has no effect on
      /// which path is returned.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, bool _enabled, Identifier id, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        return new NamedFieldListMatchAtPositions(localKey, this, ctx, _enabled, id, fieldsacc, pacc);
      }
    }

    /// <summary>
    /// Closure for NamedFieldListMatch. The order is the own id, then the folded fields result, then the folded
    /// properties result.
    /// </summary>
    [System.Serializable]
    internal sealed class NamedFieldListMatchAtPositions : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      public int localKey;

      /// <summary>
      /// Back-reference to the NamedFieldListMatch that built this closure; Invoke passes its
      /// localKey to the lookup.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationReferenceExtensions.NamedFieldListMatch outer;

      public NodePath ctx;

      /// <summary>
      /// Captured flag. Invoke copies it into a local, but no branch depends on it.
      /// </summary>
      public bool _enabled;

      public Identifier id;

      public Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc;

      public Folded<Property, FSharpValueOption<NodePath>> pacc;

      [DebuggerNonUserCode]
      internal NamedFieldListMatchAtPositions(int localKey, DeclarationReferenceExtensions.NamedFieldListMatch a, NodePath ctx, bool _enabled, Identifier id, Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
      {
        this.localKey = localKey;
        outer = a;
        this.ctx = ctx;
        this._enabled = _enabled;
        this.id = id;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The position array p is not read. The result is the own id hit, else the fields result,
      /// else the properties result.
      /// </summary>
      public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
      {
        FSharpValueOption<NodePath> a;
        DeclarationReferenceExtensions.NamedFieldListMatch a2 = outer;
        NodePath b = ctx;
        bool c = _enabled;
        Identifier d = id;
        Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> e = fieldsacc;
        Folded<Property, FSharpValueOption<NodePath>> f = pacc;
        FSharpValueOption<NodePath> g;
        {
          FSharpValueOption<NodePath> h;
          // The key comes from the NamedFieldListMatch that built this closure, and it is the same value as
          // this.localKey.
          h = DeclarationReferenceExtensions.Item_from_string_Identifier_NodePath_(a2.localKey, d, b);
          FSharpValueOption<NodePath> i = e.Result;
          // The own id beats the folded fields result.
          g = h.Tag == 1 ? h : i;
        }

        a = g;
        g = f.Result;
        // Both fold results are read on every call, and the properties result is returned only
        // when the earlier two were ValueNone.
        return a.Tag == 1 ? a : g;
      }
    }

    [System.Serializable]
    internal sealed partial class TableFieldMatch : FSharpFunc<NodePath, Tuple<int, bool, Identifier, TypeDefinition>, Folded<TypeDefinition, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
      /// <summary>
      /// Key for this matcher's lookups, set once by the constructor.
      /// </summary>
      public int localKey;

      [DebuggerNonUserCode]
      internal TableFieldMatch(int localKey)
      {
        this.localKey = localKey;
      }
    }
  }
}
