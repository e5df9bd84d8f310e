/*
 * Supplies the node handlers for a fold over page and page-extension syntax during PrismPath
 * resolution, in which every accumulated value is F# Unit. Each handler takes the NodePath first,
 * followed by the already-folded children (Folded<T, Unit>) and, for some nodes, positions or an
 * Identifier. Handlers with one folded child (wacc, wcc, wvc, wccSingle, wacSingle) forward that
 * child's Result. Every other handler ignores its inputs and returns default(Unit). Most handlers
 * are curried FSharpFunc fields built with FuncConvert.FromFunc so F# fold code can apply them one
 * argument at a time.
 */
namespace Vallavan.Semantics.PrismPath;

using System;
using System.Collections.Immutable;
using Vallavan.Folder;
using Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


/// <summary>
/// Provides functions for walking the AST and performing PrismPath resolution
/// </summary>
public static partial class PrismPathResolution
{
    /// <summary>
    /// Takes seven curried arguments: the five given to the outer lambda, then keywordId and p for
    /// the inner one. Applying only the first five yields an FSharpFunc&lt;Identifier,
    /// FSharpFunc&lt;ImmutableArray&lt;Position&gt;, Unit&gt;&gt;, and two more Invoke calls yield
    /// Unit. No argument is read, including the optional layout and actions accumulators.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<Property, Unit>, FSharpFunc<FSharpOption<Folded<PageLayout, Unit>>, FSharpFunc<FSharpOption<Folded<PageActions, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>>>>>>
        wcaPage = FuncConvert.FromFunc(
            (SemanticAnalysis.NodePath ctx,
             Folded<Property, Unit> pacc,
             FSharpOption<Folded<PageLayout, Unit>> placc,
             FSharpOption<Folded<PageActions, Unit>> paacc,
             Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) =>
                FuncConvert.FromFunc((Identifier keywordId, ImmutableArray<Position> p) => default(Unit))
        );

    /// <summary>
    /// Same curried seven-argument shape as wcaPage, with page-extension layout and actions in
    /// place of page ones; every argument is ignored.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<Property, Unit>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>>>>>>
        wcaPageExtension = FuncConvert.FromFunc(
            (SemanticAnalysis.NodePath ctx,
             Folded<Property, Unit> pacc,
             FSharpOption<Folded<PageExtensionLayout, Unit>> pelacc,
             FSharpOption<Folded<PageExtensionActions, Unit>> peaacc,
             Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) =>
                FuncConvert.FromFunc((Identifier keywordId, ImmutableArray<Position> p) => default(Unit))
        );

    /// <summary>
    /// Passes the folded action change through unchanged, so a concrete action change contributes
    /// exactly its child's Unit; ctx and p are not read. Unlike the fields, this is an ordinary
    /// static method rather than a curried FSharpFunc.
    /// </summary>
    public static Unit wacc(
        SemanticAnalysis.NodePath ctx,
        Folded<ConcreteActionChange, Unit> cacc,
        ImmutableArray<Position> p
    )
    {
        return cacc.Result;
    }

    /// <summary>
    /// Forwards the folded concrete control change result; ctx and p are ignored.
    /// </summary>
    public static Unit wcc(
        SemanticAnalysis.NodePath ctx,
        Folded<ConcreteControlChange, Unit> cccacc,
        ImmutableArray<Position> p
    )
    {
        return cccacc.Result;
    }

    /// <summary>
    /// Forwards the folded concrete view change result; ctx and p are ignored.
    /// </summary>
    public static Unit wvc(
        SemanticAnalysis.NodePath ctx,
        Folded<ConcreteViewChange, Unit> cvcacc,
        ImmutableArray<Position> p
    )
    {
        return cvcacc.Result;
    }

    /// <summary>
    /// Curried over four arguments; returns default(Unit), which is null, the runtime form of F#
    /// unit, whatever the positioning or folded identifier and control hold.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<PageControl, Unit>, Unit>>>> wpcr = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Positioning p, Folded<Identifier, Unit> aidacc, Folded<PageControl, Unit> pcacc) => default(Unit)
    );

    /// <summary>
    /// Takes five curried arguments, the last an Identifier applied after the folded view list;
    /// none are read.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Unit>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>, FSharpFunc<Identifier, Unit>>>>> wvcr = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx,
         Positioning p,
         Folded<FSharpOption<Identifier>, Unit> idOptacc,
         Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit> viewacc,
         Identifier keywordId) => default(Unit)
    );

    /// <summary>
    /// Same four-argument shape as wpcr, but for page actions; returns default(Unit).
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<PageAction, Unit>, Unit>>>> wpar = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Positioning p, Folded<Identifier, Unit> aidacc, Folded<PageAction, Unit> paacc) => default(Unit)
    );

    /// <summary>
    /// Combines two folded action changes by discarding both results rather than forwarding either.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<ActionChange, Unit>, FSharpFunc<Folded<ActionChange, Unit>, Unit>>> wac = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<ActionChange, Unit> ac1acc, Folded<ActionChange, Unit> ac2acc) => default(Unit)
    );

    /// <summary>
    /// Two-child counterpart of wccSingle: both control change results are dropped instead of
    /// passed on.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<ControlChange, Unit>, FSharpFunc<Folded<ControlChange, Unit>, Unit>>> wccPair = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<ControlChange, Unit> cc1acc, Folded<ControlChange, Unit> cc2acc) => default(Unit)
    );

    /// <summary>
    /// Takes the positioning, an anchor identifier accumulator and a folded identifier list, all
    /// ignored.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<FSharpList<Identifier>, Unit>, Unit>>>> ware = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Positioning psng, Folded<Identifier, Unit> aidacc, Folded<FSharpList<Identifier>, Unit> idsacc) => default(Unit)
    );

    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<Property, Unit>, Unit>>> wcp = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<Identifier, Unit> aidacc, Folded<Property, Unit> pacc) => default(Unit)
    );

    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<FSharpList<Identifier>, Unit>, Unit>>>> wcr = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Positioning psng, Folded<Identifier, Unit> aidacc, Folded<FSharpList<Identifier>, Unit> cidsacc) => default(Unit)
    );

    /// <summary>
    /// Handles the case with no control change children, which needs only the NodePath.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, Unit> wcEmpty = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx) => default(Unit)
    );

    /// <summary>
    /// Single-child case: the result equals ccacc.Result, keeping this path consistent with wcc.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<ControlChange, Unit>, Unit>> wccSingle = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<ControlChange, Unit> ccacc) => ccacc.Result
    );

    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<Property, Unit>, Unit>>> wap = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<Identifier, Unit> aidacc, Folded<Property, Unit> pacc) => default(Unit)
    );

    /// <summary>
    /// No-child action case, mirroring wcEmpty.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, Unit> waEmpty = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx) => default(Unit)
    );

    /// <summary>
    /// Single-child action case: forwards acacc.Result, as wacc does for concrete action changes.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<ActionChange, Unit>, Unit>> wacSingle = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<ActionChange, Unit> acacc) => acacc.Result
    );

    /// <summary>
    /// Same curried shape as wap and wcp; returns default(Unit) without reading the identifier or
    /// property results.
    /// </summary>
    internal static readonly FSharpFunc<SemanticAnalysis.NodePath, FSharpFunc<Folded<Identifier, Unit>, FSharpFunc<Folded<Property, Unit>, Unit>>> wvp = FuncConvert.FromFunc(
        (SemanticAnalysis.NodePath ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc) => default(Unit)
    );

}
