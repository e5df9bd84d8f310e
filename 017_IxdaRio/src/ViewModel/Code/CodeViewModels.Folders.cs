/*
 * Supplies the Invoke bodies of the declaration fold steps, each of which joins the container
 * sequences already folded from its children into one sequence. Optional children arrive as an
 * option of a folded result and are joined through appendSome, which skips them when absent. Parts
 * with no folded result, such as a sort direction, a number or a name, add nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel;

/// <summary>
/// Fold steps of declarations: a declaration adds no code containers of its own, so each step
/// passes on the containers folded from its parts, in source order.
/// </summary>
public static partial class CodeViewModels
{
    /// <summary>
    /// None is represented as null, so an absent part returns the sequence unchanged; otherwise its
    /// result is appended after it. For example, head [a, b] with body None stays [a, b], and with
    /// body [c] becomes [a, b, c].
    /// </summary>
    private static IEnumerable<Container> appendSome<T>(IEnumerable<Container> containers, FSharpOption<Folded<T, IEnumerable<Container>>> acc) =>
        acc == null ? containers : SeqModule.Append(containers, acc.Value.Result);

    internal sealed partial class IdentifierPropertyFolder
    {
        /// <summary>
        /// Only the value's containers pass on; the node, key and positions add none.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, Folded<Identifier, IEnumerable<Container>> vacc, ImmutableArray<Position> p) => vacc.Result;
    }

    internal sealed partial class SortingFolder
    {
        /// <summary>
        /// Sorted fields come before conditions; the sort direction adds nothing.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<FSharpList<Identifier>, IEnumerable<Container>> fieldsacc, FSharpOption<SortDirection> sortDirection, Folded<FSharpList<Condition>, IEnumerable<Container>> condsacc) =>
            SeqModule.Append(fieldsacc.Result, condsacc.Result);
    }

    internal sealed partial class EnumValueResult
    {
        public override IEnumerable<Container> Invoke(NodePath ctx, int number, Identifier name, Folded<Property, IEnumerable<Container>> pacc, ImmutableArray<Position> p) => pacc.Result;
    }

    internal sealed partial class PositionedReportDataItems
    {
        public override IEnumerable<Container> Invoke(NodePath ctx, Positioning positioning, Folded<Identifier, IEnumerable<Container>> idacc, Folded<ReportDataItems, IEnumerable<Container>> rdiacc) =>
            SeqModule.Append(idacc.Result, rdiacc.Result);
    }

    internal sealed partial class ProcedureDeclarationFolder
    {
        /// <summary>
        /// Head containers come first, then the body's when the procedure has one.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<Container>> headacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Container>>> bodyacc, ImmutableArray<Position> p) =>
            appendSome(headacc.Result, bodyacc);
    }

    internal sealed partial class LabelPropertyContainers
    {
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
        {
            // Copied to a local so the returned function yields the sequence held by initial at
            // this call, whatever positions it is later given.
            IEnumerable<Container> containers = initial;
            return FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<Container>>(p => containers);
        }
    }

    internal sealed partial class PageBuilderContinuation
    {
        /// <summary>
        /// The order is pacc, then placc, paacc and pvacc where present, then cacc last.
        /// </summary>
        public override IEnumerable<Container> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc) =>
            SeqModule.Append(appendSome(appendSome(appendSome(pacc.Result, placc), paacc), pvacc), cacc.Result);
    }

    internal sealed partial class PageExtensionBodyClosure
    {
        /// <summary>
        /// keywordId and the positions add nothing; the order is pacc, then pelacc and peaacc where
        /// present, then cacc.
        /// </summary>
        public override IEnumerable<Container> Invoke(Identifier keywordId, ImmutableArray<Position> p) =>
            SeqModule.Append(appendSome(appendSome(pacc.Result, pelacc), peaacc), cacc.Result);
    }

    internal sealed partial class ReportExtensionContainers
    {
        /// <summary>
        /// The order is pacc, then dscacc, rpeacc, reacc and the labels lsacc where present, then
        /// cacc last.
        /// </summary>
        public override IEnumerable<Container> Invoke(FSharpOption<Folded<Labels, IEnumerable<Container>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc) =>
            SeqModule.Append(appendSome(appendSome(appendSome(appendSome(pacc.Result, dscacc), rpeacc), reacc), lsacc), cacc.Result);
    }
}
