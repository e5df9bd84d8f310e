/*
 * Builds lazy sequences of DeclarationInObject for sections, keys, indexed properties, fields and
 * paths. Each method puts what ro or rm yields for the current node path and positions ahead of
 * the results already folded from child properties or sections. Because these are iterators, none
 * of the calls runs until a caller enumerates the sequence.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
namespace Vallavan.Semantics;
public static partial class PrismPathResolution
{
    static IEnumerable<DeclarationInObject> SectionDeclarations(NodePath ctx, Folded<Properties, IEnumerable<DeclarationInObject>> pacc, Folded<Sections, IEnumerable<DeclarationInObject>> ssacc, FSharpList<Position> p)
    {
        // The order is fixed: path results, then property results, then section results, each
        // fully drained before the next begins.
        foreach (var fromPath in ro(ctx, p)) { yield return fromPath; }
        foreach (var fromProperties in pacc.Result) { yield return fromProperties; }
        foreach (var fromSections in ssacc.Result) { yield return fromSections; }
    }
    static IEnumerable<DeclarationInObject> KeyDeclaration(NodePath ctx, bool e, string n, FSharpList<Vallavan.Syntax.Identifier> fields, Folded<Property, IEnumerable<DeclarationInObject>> pacc, FSharpList<Position> p)
    {
        // Only the first position of p is kept on the new identifier, so p must hold at least one
        // element or the list indexer throws.
        var id = Vallavan.Syntax.Identifier.NewId(n, FSharpList<Position>.Cons(p[0], FSharpList<Position>.Empty));
        yield return rm(ctx, DeclarationReference.NewKeyDeclarationReference(id), p);
    }
    static IEnumerable<DeclarationInObject> IndexedDeclarations(WorkspaceSymbolIndex index, NodePath ctx, int rollback, FSharpOption<int> e, string n, FSharpOption<Vallavan.Syntax.Identifier> fh, Folded<Property, IEnumerable<DeclarationInObject>> pacc, FSharpList<Position> p)
    {
        // rq runs on the first MoveNext, not at the call, and decides only whether the ro results
        // are included; property results follow either way.
        if (rq(index, ctx, rollback, e, n, fh, pacc.Source))
        {
            foreach (var fromResult in ro(ctx, p)) { yield return fromResult; }
        }
        foreach (var fromProperty in pacc.Result) { yield return fromProperty; }
    }
    static IEnumerable<DeclarationInObject> FieldDeclarations(NodePath ctx, int rollback, bool e, Vallavan.Syntax.Identifier id, TypeDefinition td, Folded<Property, IEnumerable<DeclarationInObject>> pacc, FSharpList<Position> p)
    {
        // The identifier is paired with its type definition, and this single field reference comes
        // before the folded property results.
        DeclarationReference declRef = DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(id, td));
        yield return rm(ctx, declRef, p);
        foreach (var fromProperty in pacc.Result) { yield return fromProperty; }
    }
    static IEnumerable<DeclarationInObject> PathDeclarations(NodePath ctx, Folded<Property, IEnumerable<DeclarationInObject>> pacc, FSharpList<Position> p)
    {
        // This follows the same pattern as SectionDeclarations but has no section results.
        foreach (var fromPath in ro(ctx, p)) { yield return fromPath; }
        foreach (var fromProperty in pacc.Result) { yield return fromProperty; }
    }

}
