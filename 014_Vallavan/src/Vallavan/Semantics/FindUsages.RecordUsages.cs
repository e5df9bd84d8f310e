/*
 * Records places where a target object symbol is used, adding each match to a shared results list
 * as an external reference link. Each method turns one syntactic form (a qualified name, a table
 * accessor, a call's arguments, or implementation mappings) into an object reference. It resolves
 * that reference with options.Index.TryObjectSymbol from ctx.ObjectSymbol and adds a link only
 * when the result equals targetSymbol. Each link also carries the declaration references of the
 * current node path. AddCallArgumentUsage hands off to AddTableAccessorUsage when a call's first
 * argument is zero.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using static Vallavan.Semantics.SemanticAnalysis;
using System.Linq;

namespace Vallavan.Semantics;

public static partial class FindUsages {
  /// <summary>
  /// sfnsOpt is read with .Value and no check, so callers must pass Some. The name is built from
  /// the node path's qualifiers; for qualifiers A.B, a match links to the start index of B.
  /// </summary>
  internal static void AddQualifiedNameUsage(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, FSharpOption<DataType> sfnsOpt, Unit unitVar) {
    var sfns3 = sfnsOpt.Value;
    var name = new QualifiedName(ImmutableArray.CreateRange<Identifier>(ctx.CollectQualifiers));
    if (sfns3.TryGetObjectNameReference(name) is var matchValue && matchValue.IsValueSome) {
      var r2 = matchValue.Value;
      if (options.Index.TryObjectSymbol((ctx.ObjectSymbol), r2) is var matchValue3 && matchValue3.IsValueSome && matchValue3.Value == targetSymbol) {
        // Indexing at Length - 1 needs at least one qualifier; an empty qualified name would throw
        // here.
        var x = ((name.Identifiers [name.Identifiers.Length - 1]).Position.StartIndex);
        var info = LinkInfo.Create(sourceObjectRef, Link.NewCodeLineLink(x), null, null);
        (results).Add(Link.NewExternalReferenceLink(new LinkInfo(info.SourceObject, info.Target, ctx.DeclarationReferences(options.Index), info.Label, info.Detail, info.Kind, info.Location, info.Payload)));
      }
    }
  }
  
  /// <summary>
  /// matchValue is read with .Value, so it must be ValueSome. The table symbol's index nodes are
  /// searched for a "get" property first. "set" is tried only when no node has "get", and the first
  /// node that yields one wins.
  /// </summary>
  internal static void AddTableAccessorUsage(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, Identifier lhsId, FSharpValueOption<int> matchValue, Unit unitVar) {
    FSharpOption<PropertyIndexNode<SymbolContext>> wd;
    var tableSymbol = matchValue.Value;
    WorkspaceSymbolIndex idx = options.Index;
    Guid vfId = options.vfId;
    // SeqModule is lazy, so TryHead stops mapping and probing nodes as soon as one returns a get
    // property.
    var firstOption = SeqModule.TryHead(SeqModule.Choose(FuncConvert.FromFunc<ObjectSymbolIndexNode, FSharpOption<PropertyIndexNode<SymbolContext>>>(node => node.TryGetProperty("get")), SeqModule.Map(FuncConvert.FromFunc<int, ObjectSymbolIndexNode>(symbol => idx.Object(symbol)), idx.SearchNodes(vfId, tableSymbol))));
    wd = firstOption != null ? firstOption : SeqModule.TryHead(SeqModule.Choose(FuncConvert.FromFunc<ObjectSymbolIndexNode, FSharpOption<PropertyIndexNode<SymbolContext>>>(node => node.TryGetProperty("set")), SeqModule.Map(FuncConvert.FromFunc<int, ObjectSymbolIndexNode>(symbol => idx.Object(symbol)), idx.SearchNodes(vfId, tableSymbol))));
    if (wd != null) {
      var pir = wd.Value;
      // Only object-reference properties are followed; any other property kind records nothing.
      // The link points at lhsId, the accessed identifier, not at the property itself.
      if ((pir.node) is Property.ObjectReferenceProperty namedExpr302) {
        var (_, r, _) = namedExpr302.Item;
        if (options.Index.TryObjectSymbol((ctx.ObjectSymbol), r) is var matchValue3 && matchValue3.IsValueSome && matchValue3.Value == targetSymbol) {
          var x = (lhsId.Position.StartIndex);
          var info = LinkInfo.Create(sourceObjectRef, Link.NewCodeLineLink(x), null, null);
          (results).Add(Link.NewExternalReferenceLink(new LinkInfo(info.SourceObject, info.Target, ctx.DeclarationReferences(options.Index), info.Label, info.Detail, info.Kind, info.Location, info.Payload)));
        }
      }
    }
  }
  
  /// <summary>
  /// matchValue is cast straight to Expression.Call, so any other expression throws. Only an
  /// integer first argument is handled. A positive value is an object id resolved through sfns.
  /// Zero means the second argument names a scope whose table's accessor is checked. Negative
  /// values record nothing.
  /// </summary>
  internal static void AddCallArgumentUsage(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, Identifier lhsId, DataType sfns, Expression matchValue, Unit unitVar) {
    var call = (Expression.Call)matchValue;
    var arguments = call.Item.Item2;
    if (SeqModule.TryHead(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(arguments)) is var matchValue2 && matchValue2 != null) {
      if (matchValue2.Value is Expression.Integer namedExpr301) {
        var value = namedExpr301.Item.Item1;
        // For a call whose first argument is 5, the object reference comes from
        // sfns.TryGetObjectIdReference(5).
        if (value > 0) {
          if (sfns.TryGetObjectIdReference(value) is var matchValue9 && matchValue9.IsValueSome) {
            if (options.Index.TryObjectSymbol((ctx.ObjectSymbol), matchValue9.Value) is var matchValue10 && matchValue10.IsValueSome && matchValue10.Value == targetSymbol) {
              var x2 = (lhsId.Position.StartIndex);
              var info = LinkInfo.Create(sourceObjectRef, Link.NewCodeLineLink(x2), null, null);
              (results).Add(Link.NewExternalReferenceLink(new LinkInfo(info.SourceObject, info.Target, ctx.DeclarationReferences(options.Index), info.Label, info.Detail, info.Kind, info.Location, info.Payload)));
            }
          }
        } else if (value == 0) {
          // Skip(1) selects the second argument, so a zero-first call with a single argument
          // records nothing.
          if (SeqModule.TryHead(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(arguments).Skip(1)) is var matchValue4 && matchValue4 != null) {
            var matchValue5 = matchValue4.Value;
            if (ctx.ResolveScope(matchValue5, options.Index) is var matchValue6 && matchValue6 != null) {
              var matchValue7 = matchValue6.Value;
              if (matchValue7.TryTableSymbol(options.Index) is var matchValue8 && matchValue8.IsValueSome) {
                // The table symbol found for the scope replaces the call itself, so the match is
                // decided by that table's get or set property.
                AddTableAccessorUsage(options, results, sourceObjectRef, targetSymbol, ctx, lhsId, matchValue8, null);
              }
            }
          }
        }
      }
    }
  }
  
  /// <summary>
  /// Every mapping is checked, so several mappings in one list can each add a link for the same id.
  /// </summary>
  internal static void AddMethodImplementationUsages(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, Identifier id, FSharpList<QualifiedNameEqualsQualifiedName> implementations, Unit unitVar) {
    foreach (var x in implementations) {
      // Implementation mappings are matched on their left-hand name as an interface, and the link
      // points at that name's last identifier.
      if (options.Index.TryObjectSymbol((ctx.ObjectSymbol), new ObjectReference(ObjectType.Interface, (Reference.NewNameReference(x.Left)))) is var matchValue && matchValue.IsValueSome && matchValue.Value == targetSymbol) {
        // The property link pairs the declaring id with the left name's last identifier, which
        // needs at least one identifier in that name.
        var info = LinkInfo.Create(sourceObjectRef, (Link.NewPropertyLink(id, FSharpValueOption<Identifier>.NewValueSome((x.Left.Identifiers [x.Left.Identifiers.Length - 1])))), null, null);
        (results).Add(Link.NewExternalReferenceLink(new LinkInfo(info.SourceObject, info.Target, ctx.DeclarationReferences(options.Index), info.Label, info.Detail, info.Kind, info.Location, info.Payload)));
      }
    }
  }
  
  internal static void AddPropertyImplementationUsages(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, Identifier id, FSharpList<QualifiedNameEqualsQualifiedName> implementations, Unit unitVar) {
    foreach (var x in implementations) {
      // Mirrors the method case but matches on the right-hand name as a codeunit, so each side of
      // a mapping belongs to a different search.
      if (options.Index.TryObjectSymbol((ctx.ObjectSymbol), new ObjectReference(ObjectType.Codeunit, (Reference.NewNameReference(x.Right)))) is var matchValue && matchValue.IsValueSome && matchValue.Value == targetSymbol) {
        // For a mapping whose right side is C.M, a match links id to M. The right side must hold
        // at least one identifier.
        var info = LinkInfo.Create(sourceObjectRef, (Link.NewPropertyLink(id, FSharpValueOption<Identifier>.NewValueSome((x.Right.Identifiers [x.Right.Identifiers.Length - 1])))), null, null);
        (results).Add(Link.NewExternalReferenceLink(new LinkInfo(info.SourceObject, info.Target, ctx.DeclarationReferences(options.Index), info.Label, info.Detail, info.Kind, info.Location, info.Payload)));
      }
    }
  }
}
