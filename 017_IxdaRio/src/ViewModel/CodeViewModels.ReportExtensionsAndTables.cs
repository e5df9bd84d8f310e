/*
 * Turns folded report-extension and table syntax into flat sequences of Container by joining the
 * containers already computed for each part. The folder hands each part's Folded accumulator to a
 * closure. Closures that take the last part of a body (the code, or the object's position) return
 * the joined sequence. The report- and table-extension finishers instead capture their arguments
 * in a result closure that waits for a position array. Missing optional parts arrive as null
 * FSharpOption values, which is how F# represents None, and are skipped; joining uses Seq.append,
 * so nothing is enumerated until a caller walks the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel {

    static public partial class CodeViewModels {

        // report: properties, dataset, request page, rendering, labels and code
        internal sealed partial class ReportExtensionBodyContent : OptimizedClosures.FSharpFunc<
                  /*labels     */ FSharpOption<Folded<Labels, IEnumerable<Container>>>,
                  /*code       */ Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>,
                  /*result     */ IEnumerable<Container>> {
            /// <summary>
            /// Containers from the report extension's properties; this part is always present and
            /// is emitted first.
            /// </summary>
            internal Folded<Property, IEnumerable<Container>> pacc;
            /// <summary>
            /// Dataset changes; null when the body has none, in which case their containers are
            /// left out.
            /// </summary>
            internal FSharpOption<Folded<DataSetChanges, IEnumerable<Container>>> dscacc;
            /// <summary>
            /// Request-page part with its properties, layout, actions, code, identifier and
            /// positions; null when the report extension has no request page.
            /// </summary>
            internal FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<Container>>> rpeacc;
            /// <summary>
            /// Rendering part; null when absent.
            /// </summary>
            internal FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc;

            /// <summary>
            /// Captures the four leading accumulators, so Invoke can be called later with just the
            /// labels and code accumulators, completing the six-part body.
            /// </summary>
            internal ReportExtensionBodyContent(Folded<Property, IEnumerable<Container>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<Container>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<Container>>> rpeacc, FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc) {
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }


            /// <summary>
            /// Produces the body's containers in source order: properties, dataset changes, request
            /// page, rendering, labels, code. For example, with only properties and code present,
            /// the result is pacc.Result followed by cacc.Result.
            /// </summary>
            public override IEnumerable<Container> Invoke(
                FSharpOption<Folded<Labels, IEnumerable<Container>>> lsacc,
                Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc) {

                // Properties are not optional, so the sequence starts from them without a null
                // check.
                IEnumerable<Container> result = pacc.Result;
                // Comparing an FSharpOption with null is how None is detected here; reading Value
                // on None would throw, so each optional part is guarded.
                if (dscacc != null)
                    result = SeqModule.Append(result, dscacc.Value.Result);
                if (rpeacc != null)
                    result = SeqModule.Append(result, rpeacc.Value.Result);
                if (reacc != null)
                    result = SeqModule.Append(result, reacc.Value.Result);
                // Labels come in as an Invoke argument rather than a field, but follow the same
                // skip-on-None rule.
                if (lsacc != null)
                    result = SeqModule.Append(result, lsacc.Value.Result);
                // Code is required and always closes the sequence.
                return SeqModule.Append(result, cacc.Result);
            }
        }

        // report extension: the containers are those of its body
        internal sealed class ReportExtensionFinish : OptimizedClosures.FSharpFunc<
                  /*ctx        */ SemanticAnalysis.NodePath,
                  /*id         */ int,
                  /*name       */ string,
                  /*oref       */ ObjectReference,
                  /*body       */ Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>>,
                  /*result     */ FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>> {

            /// <summary>
            /// Called once the report extension's header and body are folded; the result is
            /// deferred until the position array is supplied.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> rebacc) {
                // Passing this as owner lets the result closure refer back to the folder that
                // produced it.
                return new ReportExtensionResult(this, ctx, id, name, oref, rebacc);
            }

            /// <summary>
            /// The folder holds no state, so one shared instance serves every report extension.
            /// </summary>
            internal static readonly ReportExtensionFinish Instance = new ReportExtensionFinish();
        }

        /// <summary>
        /// Closure over a folded report extension that yields the body's containers when applied to
        /// a position array.
        /// </summary>
        internal sealed class ReportExtensionResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> {
            public ReportExtensionFinish owner;
            /// <summary>
            /// Header values captured at creation; Invoke reads only rebacc, so these do not change
            /// the output.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// Folded body; its Result is the whole sequence returned for the extension.
            /// </summary>
            public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> rebacc;

            internal ReportExtensionResult(
                ReportExtensionFinish owner,
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> rebacc) {
                this.owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }

            /// <summary>
            /// The position argument is ignored: whatever position is passed, the extension's
            /// containers are exactly those of its body.
            /// </summary>
            public override IEnumerable<Container> Invoke(ImmutableArray<Position> p) {
                return rebacc.Result;
            }
        }

        // table body: properties, fields, keys, field groups and code
        internal sealed class TableBodyFolder : OptimizedClosures.FSharpFunc<
                  /*ctx        */ SemanticAnalysis.NodePath,
                  /*properties */ Folded<Property, IEnumerable<Container>>,
                  /*fields     */ Folded<Fields, IEnumerable<Container>>,
                  /*keys       */ Folded<Keys, IEnumerable<Container>>,
                  /*groups     */ FSharpOption<Folded<FieldGroups, IEnumerable<Container>>>,
                  /*result     */ FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>> {

            /// <summary>
            /// First stage of folding a table body, capturing properties, fields, keys and the
            /// optional field groups. The returned closure finishes the work once the code
            /// accumulator is available.
            /// </summary>
            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>> Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Container>> pacc,
                Folded<Fields, IEnumerable<Container>> facc,
                Folded<Keys, IEnumerable<Container>> kacc,
                FSharpOption<Folded<FieldGroups, IEnumerable<Container>>> gacc) {
                return new TableBodyResult(this, ctx, pacc, facc, kacc, gacc);
            }

            /// <summary>
            /// Stateless, so a single shared instance is enough.
            /// </summary>
            internal static readonly TableBodyFolder Instance = new TableBodyFolder();
        }

        /// <summary>
        /// Second stage, which holds the first four accumulators until the code part arrives.
        /// </summary>
        internal sealed class TableBodyResult : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>> {
            public TableBodyFolder owner;
            public SemanticAnalysis.NodePath ctx;
            public Folded<Property, IEnumerable<Container>> pacc;
            public Folded<Fields, IEnumerable<Container>> facc;
            public Folded<Keys, IEnumerable<Container>> kacc;
            /// <summary>
            /// Field groups; null when the table body has none.
            /// </summary>
            public FSharpOption<Folded<FieldGroups, IEnumerable<Container>>> gacc;

            internal TableBodyResult(
                TableBodyFolder owner,
                SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Container>> pacc,
                Folded<Fields, IEnumerable<Container>> facc,
                Folded<Keys, IEnumerable<Container>> kacc,
                FSharpOption<Folded<FieldGroups, IEnumerable<Container>>> gacc) {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.facc = facc;
                this.kacc = kacc;
                this.gacc = gacc;
            }

            /// <summary>
            /// Joins the parts in order: properties, fields, keys, field groups, code. For example,
            /// a table with no field groups yields the pacc, facc and kacc results followed by the
            /// cacc result.
            /// </summary>
            public override IEnumerable<Container> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc) {
                // The first three parts are mandatory, so they are appended without checks.
                IEnumerable<Container> result = SeqModule.Append(SeqModule.Append(pacc.Result, facc.Result), kacc.Result);
                // Null means None, so field groups contribute nothing when the body lacks them.
                if (gacc != null)
                    result = SeqModule.Append(result, gacc.Value.Result);
                return SeqModule.Append(result, cacc.Result);
            }
        }

        // table: the containers are those of its body
        internal sealed class TableFinish : OptimizedClosures.FSharpFunc<
                  /*ctx        */ SemanticAnalysis.NodePath,
                  /*id         */ int,
                  /*name       */ string,
                  /*body       */ Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>>,
                  /*tableId    */ ImmutableArray<Position>,
                  /*result     */ IEnumerable<Container>> {

            /// <summary>
            /// Unlike the extension finishers, a table gets its position as a fifth argument and
            /// returns directly, with no intermediate closure.
            /// </summary>
            public override IEnumerable<Container> Invoke(
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> tbacc,
                ImmutableArray<Position> p) {
                // The header values and the position do not affect the output; only the body's
                // containers are returned.
                return tbacc.Result;
            }

            /// <summary>
            /// Stateless, so one shared instance serves every table.
            /// </summary>
            internal static readonly TableFinish Instance = new TableFinish();
        }

        // table extension
        internal sealed class TableExtensionFinish : OptimizedClosures.FSharpFunc<
                  /*ctx        */ SemanticAnalysis.NodePath,
                  /*id         */ int,
                  /*name       */ string,
                  /*baseId     */ ObjectReference,
                  /*body       */ Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>>,
                  /*result     */ FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>> {

            /// <summary>
            /// Captures the table extension's header, base object reference and folded body in a
            /// TableExtensionResult, which is later applied to a position array.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference bid,
                Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> tbacc) {
                // Same owner pattern as ReportExtensionFinish, so the result can refer back to
                // this folder.
                return new TableExtensionResult(this, ctx, id, name, bid, tbacc);
            }

            /// <summary>
            /// Stateless, so one shared instance serves every table extension.
            /// </summary>
            internal static readonly TableExtensionFinish Instance = new TableExtensionFinish();
        }

        internal sealed partial class TableExtensionResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> {
            /// <summary>
            /// Folder that created this closure.
            /// </summary>
            public TableExtensionFinish owner;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            /// <summary>
            /// Reference to the table being extended, taken from the bid argument.
            /// </summary>
            public ObjectReference bid;
            /// <summary>
            /// Folded table-extension body, with the same shape as a table body; its Result carries
            /// the extension's containers.
            /// </summary>
            public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> tbacc;
        }
    }
}
