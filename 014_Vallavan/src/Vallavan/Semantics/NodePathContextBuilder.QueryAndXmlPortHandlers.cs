/*
 * These handlers combine the already-folded results of child syntax nodes for queries, XML ports,
 * procedures, field triggers, enums, variable declarations, object extensions and pages. Each one
 * either passes a single child's Result through or joins several children's Result sequences in a
 * fixed order with SeqModule.Append. None of them reads the NodePath, id, name, object reference
 * or positions it receives, so the output depends only on the children. The enum, enum extension
 * and page extension handlers return an F# function that still takes positions, and that function
 * ignores them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Semantics
{
    [AutoOpen]
    public static partial class NodePathContextBuilder
    {
        /// <summary>
        /// Results come out as properties, then query elements, then the code section. Seq append
        /// is lazy, so no child sequence is enumerated until the caller consumes the result.
        /// </summary>
        public static IEnumerable<r> handleQueryBody<r>(NodePath ctx, Folded<Property, IEnumerable<r>> pacc, Folded<QueryElements, IEnumerable<r>> eacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
        {
            return SeqModule.Append(SeqModule.Append(pacc.Result, eacc.Result), cacc.Result);
        }

        /// <summary>
        /// The query adds nothing of its own: its result is exactly what the folded body produced.
        /// </summary>
        public static IEnumerable<r> handleQuery<r>(NodePath ctx, int id, string name, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> qbacc, ImmutableArray<Position> p)
        {
            return qbacc.Result;
        }

        /// <summary>
        /// The schema and request page are optional, so this builds the sequence step by step and
        /// only appends the parts that are present.
        /// </summary>
        public static IEnumerable<r> handleXmlPortBody<r>(NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>> sacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
        {
            IEnumerable<r> withSchema = pacc.Result;
            // An F# option None is null on the C# side. A null test therefore means the schema is
            // absent, and skipping it keeps the order properties, schema, request page, code.
            if (sacc != null)
            {
                withSchema = SeqModule.Append(withSchema, sacc.Value.Result);
            }

            IEnumerable<r> withRequestPage = withSchema;
            // This uses the same null-for-None test. When both options are absent, the result is
            // just properties followed by code.
            if (rpacc != null)
            {
                withRequestPage = SeqModule.Append(withRequestPage, rpacc.Value.Result);
            }

            return SeqModule.Append(withRequestPage, cacc.Result);
        }

        public static IEnumerable<r> handleXmlPort<r>(NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> xbacc, ImmutableArray<Position> p)
        {
            return xbacc.Result;
        }

        /// <summary>
        /// The result order is properties, procedure declarations, event declarations.
        /// </summary>
        public static IEnumerable<r> handleProcedure<r>(NodePath ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc, Folded<EventDeclaration, IEnumerable<r>> edacc)
        {
            return SeqModule.Append(SeqModule.Append(pacc.Result, pdacc.Result), edacc.Result);
        }

        public static IEnumerable<r> handleFieldTriggerDeclaration<r>(NodePath ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<r>> bacc, ImmutableArray<Position> p)
        {
            return bacc.Result;
        }

        public static IEnumerable<r> handleEnumValue<r>(NodePath ctx, Folded<Property, IEnumerable<r>> pacc, Folded<EnumValue, IEnumerable<r>> vacc)
        {
            return SeqModule.Append(pacc.Result, vacc.Result);
        }

        public static FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> handleEnum<r>(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            // The lambda captures bacc and discards p, so every position array yields the same
            // sequence.
            return FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(p => bacc.Result);
        }

        public static FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> handleEnumExtension<r>(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            // This behaves like handleEnum: the base object reference and the later positions do
            // not affect the result.
            return FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(p => bacc.Result);
        }

        public static IEnumerable<r> handleVariableDeclarations<r>(NodePath ctx, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        public static IEnumerable<r> handleObjectExtension<r>(NodePath ctx, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        public static IEnumerable<r> handlePage<r>(NodePath ctx, int id, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        /// <summary>
        /// The position argument is deferred to the returned function, but it is ignored there, so
        /// the result is only the folded properties.
        /// </summary>
        public static FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> handlePageExtension<r>(NodePath ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc)
        {
            return FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(p => pracc.Result);
        }
    }
}
