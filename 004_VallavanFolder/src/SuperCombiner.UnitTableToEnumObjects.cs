/*
 * Supplies fold callbacks for a combiner whose result type is Unit throughout: each stage receives
 * already-folded child nodes (each a Folded<_, Unit>) and returns unit, either as null, which is
 * how F# represents the unit value, or by passing on the ResultValue of one folded child. Stages
 * deriving from OptimizedClosures accept all their arguments in one Invoke call. CombineStage,
 * SystemFieldStage and BindingStage instead take all but the last argument and return a result
 * closure that captures them and waits for the final code or positions argument. Stages with an
 * Instance field hold no per-call state, so one shared object serves every call.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    using Positions = ImmutableArray<Position>;
    using FoldedCode = Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>;
    using FoldedTable = Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>;
    using FoldedQuery = Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>;
    using FoldedPage = Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>;
    using FoldedPort = Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>;
    using FoldedBody = Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit>;

    public static partial class SuperCombiner
    {
        internal sealed partial class RebaccApplier : FSharpFunc<Positions, Unit>
        {
            /// <summary>
            /// Ignores the positions argument and hands back whatever unit result the captured
            /// rebacc fold already holds.
            /// </summary>
            public override Unit Invoke(Positions p)
            {
                return rebacc.ResultValue;
            }
        }

        /// <summary>
        /// First half of a two-step application: property, fields, keys and optional field-group
        /// folds arrive together, while the code fold is supplied later to the returned closure.
        /// </summary>
        internal sealed class CombineStage : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, Folded<Fields, Unit>, Folded<Keys, Unit>, FSharpOption<Folded<FieldGroups, Unit>>, FSharpFunc<FoldedCode, Unit>>
        {
            internal CombineStage()
            {
            }

            /// <summary>
            /// Builds a fresh CombineStageResult per call because the captured folds differ on each
            /// call, unlike the stage itself.
            /// </summary>
            public override FSharpFunc<FoldedCode, Unit> Invoke(Unit ctx, Folded<Property, Unit> pacc, Folded<Fields, Unit> facc, Folded<Keys, Unit> kacc, FSharpOption<Folded<FieldGroups, Unit>> gacc)
            {
                return new CombineStageResult(this, ctx, pacc, facc, kacc, gacc);
            }

            /// <summary>
            /// Shared singleton; the stage has no fields, so callers never need a second instance.
            /// </summary>
            internal static readonly CombineStage Instance = new CombineStage();
        }

        /// <summary>
        /// Holds the first five arguments of a CombineStage call until the code fold arrives as the
        /// last one.
        /// </summary>
        internal sealed class CombineStageResult : FSharpFunc<FoldedCode, Unit>
        {
            /// <summary>
            /// Back-reference to the stage that built this closure; Invoke never reads it.
            /// </summary>
            public CombineStage Parent;
            public Unit ctx;
            public Folded<Property, Unit> pacc;
            public Folded<Fields, Unit> facc;
            public Folded<Keys, Unit> kacc;
            public FSharpOption<Folded<FieldGroups, Unit>> gacc;

            internal CombineStageResult(CombineStage parent, Unit ctx, Folded<Property, Unit> pacc, Folded<Fields, Unit> facc, Folded<Keys, Unit> kacc, FSharpOption<Folded<FieldGroups, Unit>> gacc)
            {
                Parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.facc = facc;
                this.kacc = kacc;
                this.gacc = gacc;
            }

            /// <summary>
            /// Receives the last argument, the folded code, and finishes the combination.
            /// </summary>
            public override Unit Invoke(FoldedCode cacc)
            {
                // With a Unit result there is nothing to merge, so every captured fold and the
                // code fold are dropped.
                return null;
            }
        }

        /// <summary>
        /// Same two-step shape as CombineStage, but for a system field: id, name, the enclosing
        /// table fold and the system-field list fold come first, and positions come last.
        /// </summary>
        internal sealed class SystemFieldStage : OptimizedClosures.FSharpFunc<Unit, int, string, FoldedTable, Folded<FSharpList<SystemField>, Unit>, FSharpFunc<Positions, Unit>>
        {
            internal SystemFieldStage()
            {
            }

            public override FSharpFunc<Positions, Unit> Invoke(Unit ctx, int id, string name, FoldedTable tbacc, Folded<FSharpList<SystemField>, Unit> sfsacc)
            {
                return new SystemFieldStageResult(this, ctx, id, name, tbacc, sfsacc);
            }

            internal static readonly SystemFieldStage Instance = new SystemFieldStage();
        }

        /// <summary>
        /// Keeps the SystemFieldStage arguments until positions are supplied.
        /// </summary>
        internal sealed class SystemFieldStageResult : FSharpFunc<Positions, Unit>
        {
            public SystemFieldStage Parent;
            public Unit ctx;
            public int id;
            public string name;
            public FoldedTable tbacc;
            /// <summary>
            /// Public name differs from the sfsacc constructor parameter it is assigned from; code
            /// reading this closure must use SystemFieldAccumulator.
            /// </summary>
            public Folded<FSharpList<SystemField>, Unit> SystemFieldAccumulator;

            internal SystemFieldStageResult(SystemFieldStage parent, Unit ctx, int id, string name, FoldedTable tbacc, Folded<FSharpList<SystemField>, Unit> sfsacc)
            {
                Parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.tbacc = tbacc;
                SystemFieldAccumulator = sfsacc;
            }

            /// <summary>
            /// Returns unit for every position array, so nothing about the table or system fields
            /// reaches the result.
            /// </summary>
            public override Unit Invoke(Positions p)
            {
                return null;
            }
        }

        /// <summary>
        /// Two-step stage for a table bound to an object reference: id, name, binding and table
        /// fold first, positions last.
        /// </summary>
        internal sealed class BindingStage : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, FoldedTable, FSharpFunc<Positions, Unit>>
        {
            internal BindingStage()
            {
            }

            /// <summary>
            /// Passes the binding through only into the closure's state; the result never depends
            /// on it.
            /// </summary>
            public override FSharpFunc<Positions, Unit> Invoke(Unit ctx, int id, string name, ObjectReference binding, FoldedTable tbacc)
            {
                return new BindingStageResult(this, ctx, id, name, binding, tbacc);
            }

            internal static readonly BindingStage Instance = new BindingStage();
        }

        /// <summary>
        /// Captures the binding and table fold so that Invoke can pick the table's result once
        /// positions arrive.
        /// </summary>
        internal sealed class BindingStageResult : FSharpFunc<Positions, Unit>
        {
            public BindingStage Parent;
            public Unit ctx;
            public int id;
            public string name;
            public ObjectReference Binding;
            public FoldedTable tbacc;

            internal BindingStageResult(BindingStage parent, Unit ctx, int id, string name, ObjectReference binding, FoldedTable tbacc)
            {
                Parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                Binding = binding;
                this.tbacc = tbacc;
            }

            /// <summary>
            /// The result is the table fold's own ResultValue, so a bound table yields exactly what
            /// its table body folded to, whatever the id, name, binding or positions.
            /// </summary>
            public override Unit Invoke(Positions p)
            {
                return tbacc.ResultValue;
            }
        }

        /// <summary>
        /// Folds a query body from its property, element and code folds in a single call.
        /// </summary>
        internal sealed class QueryStage : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, Folded<QueryElements, Unit>, FoldedCode, Unit>
        {
            internal QueryStage()
            {
            }

            /// <summary>
            /// All three child folds are discarded, and null is returned as the unit value.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Property, Unit> pacc, Folded<QueryElements, Unit> eacc, FoldedCode cacc)
            {
                return null;
            }

            internal static readonly QueryStage Instance = new QueryStage();
        }

        /// <summary>
        /// Selects the result for a query object; the id, name and positions take no part in it.
        /// </summary>
        internal sealed class QueryResultSelector : OptimizedClosures.FSharpFunc<Unit, int, string, FoldedQuery, Positions, Unit>
        {
            internal QueryResultSelector()
            {
            }

            /// <summary>
            /// Passes the folded query body's result through unchanged.
            /// </summary>
            public override Unit Invoke(Unit ctx, int id, string name, FoldedQuery qbacc, Positions p)
            {
                return qbacc.ResultValue;
            }

            internal static readonly QueryResultSelector Instance = new QueryResultSelector();
        }

        /// <summary>
        /// Folds an XML port body; the schema and request-page folds are optional and are accepted
        /// whether present or absent.
        /// </summary>
        internal sealed class PortStage : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, FSharpOption<Folded<XmlPortSchema, Unit>>, FSharpOption<FoldedPage>, FoldedCode, Unit>
        {
            internal PortStage()
            {
            }

            /// <summary>
            /// Returns null without inspecting any of the options, so a missing schema or request
            /// page needs no special case.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<XmlPortSchema, Unit>> sacc, FSharpOption<FoldedPage> rpacc, FoldedCode cacc)
            {
                return null;
            }

            internal static readonly PortStage Instance = new PortStage();
        }

        /// <summary>
        /// Counterpart of QueryResultSelector for port objects.
        /// </summary>
        internal sealed class PortResultSelector : OptimizedClosures.FSharpFunc<Unit, int, string, FoldedPort, Positions, Unit>
        {
            internal PortResultSelector()
            {
            }

            /// <summary>
            /// The port object's result is simply the result of its folded body.
            /// </summary>
            public override Unit Invoke(Unit ctx, int id, string name, FoldedPort xbacc, Positions p)
            {
                return xbacc.ResultValue;
            }

            internal static readonly PortResultSelector Instance = new PortResultSelector();
        }

        /// <summary>
        /// Folds a procedure from its property, declaration and event folds in a single call.
        /// </summary>
        internal sealed class ProcedureStage : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, Unit>
        {
            internal ProcedureStage()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<Property, Unit> pacc, Folded<ProcedureDeclaration, Unit> pdacc, Folded<EventDeclaration, Unit> edacc)
            {
                return null;
            }

            internal static readonly ProcedureStage Instance = new ProcedureStage();
        }

        /// <summary>
        /// Selects the result for a named body; the name and positions are ignored.
        /// </summary>
        internal sealed class NameBindingSelector : OptimizedClosures.FSharpFunc<Unit, string, FoldedBody, Positions, Unit>
        {
            internal NameBindingSelector()
            {
            }

            /// <summary>
            /// Forwards the body fold's ResultValue.
            /// </summary>
            public override Unit Invoke(Unit ctx, string name, FoldedBody bacc, Positions p)
            {
                return bacc.ResultValue;
            }

            internal static readonly NameBindingSelector Instance = new NameBindingSelector();
        }

        internal sealed partial class EnumStage : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, Folded<EnumValue, Unit>, Unit>
        {
            internal EnumStage()
            {
            }

            /// <summary>
            /// Property and enum value folds are both discarded; null is returned as the unit
            /// value.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Property, Unit> pacc, Folded<EnumValue, Unit> vacc)
            {
                return null;
            }
        }
    }
}
