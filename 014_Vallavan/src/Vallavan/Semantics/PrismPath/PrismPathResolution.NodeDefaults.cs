/*
 * Default per-node handlers for a fold over the syntax tree in which every result is F# unit, so
 * they compute nothing. Each takes the node's NodePath plus the folded results of its children,
 * and either forwards one child's Result or returns null. Null is how F# unit appears in C#, so
 * the two choices agree at runtime. EventConnection, CoreDefinition and Contract return curried F#
 * functions, so the caller supplies positions later.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// Forwards the folded child result unchanged; the context and positions are ignored.
        /// </summary>
        internal static Unit XmlPort(NodePath ctx, Folded<XmlPortNode, Unit> nacc, ImmutableArray<Position> p) =>
            nacc.Result;

        /// <summary>
        /// Returning null yields the unit value directly, since leaf-like nodes have no child
        /// results to forward.
        /// </summary>
        internal static Unit ComponentEvent(NodePath ctx) => null;

        /// <summary>
        /// Both endpoint results are dropped.
        /// </summary>
        internal static Unit PortConnection(NodePath ctx, Folded<XmlPortNode, Unit> e1acc, Folded<XmlPortNode, Unit> e2acc) =>
            null;

        internal static Unit XmlInterface(NodePath ctx, Folded<AbstractXmlPortNode, Unit> nacc, ImmutableArray<Position> p) =>
            nacc.Result;

        internal static Unit XmlCastedPort(NodePath ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc) =>
            null;

        internal static Unit Property(NodePath ctx, Identifier name, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc) =>
            null;

        /// <summary>
        /// The returned function ignores the event position it is later given and yields unit.
        /// </summary>
        internal static FSharpFunc<Position, Unit> EventConnection(NodePath ctx, Identifier name, Folded<Expression, Unit> eacc, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc) =>
            FSharpFunc<Position, Unit>.FromConverter(epos => null);

        internal static Unit NamedProperty(NodePath ctx, Identifier name, Folded<Property, Unit> pacc) =>
            pacc.Result;

        internal static Unit PropertyEventConnection(NodePath ctx, Identifier name, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos) =>
            null;

        internal static Unit Blocklike(NodePath ctx) => null;

        internal static Unit EnumSpecifier(NodePath ctx, Folded<EnumValue, Unit> ev1acc, Folded<EnumValue, Unit> ev2acc) =>
            null;

        /// <summary>
        /// Only the property accumulator is forwarded; the id, name and positions play no part in
        /// the result.
        /// </summary>
        internal static Unit Enum(NodePath ctx, int id, Identifier name, Folded<Property, Unit> pacc, ImmutableArray<Position> p) =>
            pacc.Result;

        internal static Unit XmlParameter(NodePath ctx) => null;

        internal static Unit DotNetInterface(NodePath ctx, Folded<DotNetAssembly, Unit> a1acc, Folded<DotNetAssembly, Unit> a2acc) =>
            null;

        internal static Unit DotNetConstructor(NodePath ctx, Identifier id, Folded<Property, Unit> pacc, Folded<DotNetTypeDeclaration, Unit> tacc, ImmutableArray<Position> p) =>
            null;

        internal static Unit InheritsFrom(NodePath ctx) => null;

        internal static Unit DotNetTypeDeclaration(NodePath ctx, Folded<DotNetTypeDeclaration, Unit> t1acc, Folded<DotNetTypeDeclaration, Unit> t2acc) =>
            null;

        /// <summary>
        /// The lambda captures pacc, so its Result is read only when the positions are applied, not
        /// when this method runs.
        /// </summary>
        internal static FSharpFunc<ImmutableArray<Position>, Unit> CoreDefinition(NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, Unit> pacc) =>
            FSharpFunc<ImmutableArray<Position>, Unit>.FromConverter(p => pacc.Result);

        internal static Unit PropertyDeclaration(
            NodePath ctx,
            Folded<Property, Unit> pacc,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) =>
            null;

        /// <summary>
        /// Like CoreDefinition, this defers reading cbacc.Result until the returned function is
        /// invoked with positions.
        /// </summary>
        internal static FSharpFunc<ImmutableArray<Position>, Unit> Contract(
            NodePath ctx,
            int id,
            string name,
            FSharpList<ObjectReference> interfaces,
            Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc) =>
            FSharpFunc<ImmutableArray<Position>, Unit>.FromConverter(p => cbacc.Result);

        /// <summary>
        /// Both the property and procedure results are dropped.
        /// </summary>
        internal static Unit ProcedureDeclaration(NodePath ctx, Folded<Property, Unit> pacc, Folded<ProcedureDeclaration, Unit> pdacc) =>
            null;
    }
}
