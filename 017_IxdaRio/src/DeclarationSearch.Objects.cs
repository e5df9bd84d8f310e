/*
 * Merges the link sequences already folded from each object declaration's children into one
 * sequence for that object. Most handlers pass a single folded body result through unchanged,
 * while XmlPort, page and enum handlers concatenate several child results in a fixed order.
 * Context, ids, names and positions are accepted but never read, so every returned link comes from
 * the children.
 */
using Vallavan.Folder;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace IxdaRio;

/// <summary>
/// Provides API for searching declarations.
/// </summary>
public static partial class DeclarationSearch
{
    /// <summary>
    /// The object's own id, name and positions add nothing: the result is whatever the folded body
    /// yielded from its properties, query elements and code section.
    /// </summary>
    private static IEnumerable<Link> OnCodeunit(
        NodePath ctx,
        int id,
        string name,
        Folded<Tuple<Property,QueryElements,Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>>,IEnumerable<Link>> qbacc,
        ImmutableArray<Position> p) {
        return qbacc.Result;
    }

    /// <summary>
    /// Results are joined in the order properties, schema, request page, then code section, and
    /// SeqModule.Append stays lazy, so no child sequence is enumerated here.
    /// </summary>
    private static IEnumerable<Link> OnXmlPort(
        NodePath ctx,
        Folded<Property,IEnumerable<Link>> pacc,
        FSharpOption<Folded<XmlPortSchema,IEnumerable<Link>>> sacc,
        FSharpOption<Folded<Tuple<Property,FSharpOption<PageLayout>,FSharpOption<PageActions>,Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Identifier,ImmutableArray<Position>>,IEnumerable<Link>>> rpacc,
        Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,IEnumerable<Link>> cacc) {
        // An F# None option is null at runtime, so an absent schema is skipped rather than
        // dereferenced; with no schema and no request page, the result is the property links
        // followed by the code links.
        IEnumerable<Link> a = sacc != null
            ? SeqModule.Append(pacc.Result, sacc.Value.Result)
            : pacc.Result;
        IEnumerable<Link> b = rpacc != null
            ? SeqModule.Append(a, rpacc.Value.Result)
            : a;
        return SeqModule.Append(b, cacc.Result);
    }

    /// <summary>
    /// The folded tuple already covers properties, optional schema, optional request page and code,
    /// so it is returned as is.
    /// </summary>
    private static IEnumerable<Link> OnXmlPortObject(
        NodePath ctx,
        int id,
        string name,
        Folded<Tuple<Property,FSharpOption<XmlPortSchema>,FSharpOption<Tuple<Property,FSharpOption<PageLayout>,FSharpOption<PageActions>,Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Identifier,ImmutableArray<Position>>>,Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>>,IEnumerable<Link>> xbacc,
        ImmutableArray<Position> p) {
        return xbacc.Result;
    }

    /// <summary>
    /// Links come out as properties first, then procedures, then events.
    /// </summary>
    private static IEnumerable<Link> OnPage(
        NodePath ctx,
        Folded<Property,IEnumerable<Link>> pacc,
        Folded<ProcedureDeclaration,IEnumerable<Link>> pdacc,
        Folded<EventDeclaration,IEnumerable<Link>> edacc) {
        IEnumerable<Link> pd = SeqModule.Append(pacc.Result, pdacc.Result);
        return SeqModule.Append(pd, edacc.Result);
    }

    /// <summary>
    /// The request page's name and positions are ignored; only its folded body counts.
    /// </summary>
    private static IEnumerable<Link> OnRequestPage(
        NodePath ctx,
        string name,
        Folded<Tuple<Property,ProcedureDeclaration,EventDeclaration>,IEnumerable<Link>> bacc,
        ImmutableArray<Position> p) {
        return bacc.Result;
    }

    /// <summary>
    /// Property links come before enum value links.
    /// </summary>
    private static IEnumerable<Link> OnEnum(
        NodePath ctx,
        Folded<Property,IEnumerable<Link>> pacc,
        Folded<EnumValue,IEnumerable<Link>> vacc) {
        return SeqModule.Append(pacc.Result, vacc.Result);
    }

    /// <summary>
    /// The interfaces list is not searched here; only the folded body contributes.
    /// </summary>
    private static IEnumerable<Link> OnTable(
        NodePath ctx,
        int id,
        string name,
        FSharpList<ObjectReference> interfaces,
        Folded<Tuple<Property,EnumValue>,IEnumerable<Link>> bacc,
        ImmutableArray<Position> p) {
        return bacc.Result;
    }

    /// <summary>
    /// The extended object reference is not searched here; only the extension's own body
    /// contributes.
    /// </summary>
    private static IEnumerable<Link> OnTableExtension(
        NodePath ctx,
        int id,
        string name,
        ObjectReference oref,
        Folded<Tuple<Property,EnumValue>,IEnumerable<Link>> bacc,
        ImmutableArray<Position> p) {
        return bacc.Result;
    }

    /// <summary>
    /// Only the profile's folded properties supply links.
    /// </summary>
    private static IEnumerable<Link> OnProfile(
        NodePath ctx,
        string name,
        Folded<Property,IEnumerable<Link>> pracc,
        ImmutableArray<Position> p) {
        return pracc.Result;
    }

    /// <summary>
    /// Only the report's folded properties supply links.
    /// </summary>
    private static IEnumerable<Link> OnReport(
        NodePath ctx,
        int id,
        string name,
        Folded<Property,IEnumerable<Link>> pracc,
        ImmutableArray<Position> p) {
        return pracc.Result;
    }

    /// <summary>
    /// As with reports, the base object reference adds no links.
    /// </summary>
    private static IEnumerable<Link> OnReportExtension(
        NodePath ctx,
        int id,
        string name,
        ObjectReference oref,
        Folded<Property,IEnumerable<Link>> pracc,
        ImmutableArray<Position> p) {
        return pracc.Result;
    }
}
