/*
 * Holds the closures that a usage search hands to a syntax fold, one for each kind of construct
 * that can name another object: calc formula tables, page parts, report and query data items,
 * field types, XML port table elements, codeunit implements lists, interface extends lists and
 * page extension bases. Each closure carries the search options, a shared result list, the source
 * object reference and a target symbol. When applied to a node, it resolves the node's object
 * reference through options.dkb.TryObjectSymbol, using the node path's object symbol as context,
 * and appends a Link only when the result is ValueSome and equal to targetSymbol. Several closures
 * take the position array as a separate final application: their Invoke returns a one-argument
 * function, and the check runs only when that function is applied. Every Invoke that returns Unit
 * returns null, which is how F# represents unit.
 */
namespace Vallavan.Semantics;

using Vallavan.Syntax;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using Microsoft.FSharp.Reflection;
using System;
public static partial class FindUsages
{
    internal sealed partial class CalcFormulaTableUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CalcFormula, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit> {
        /// <summary>
        /// Checks a calc formula's table against the target symbol. On a match, it records a
        /// property link that names the property identifier id and the last identifier of the
        /// formula's table name. The check reads only ctx, id and cfacc.Source, so the same node
        /// always gives the same answer whatever positions p holds.
        /// </summary>
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CalcFormula, global::Microsoft.FSharp.Core.Unit> cfacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
            global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym;
            // The calc formula gives its table only as a name, so a Table-typed ObjectReference
            // holding a name reference is built here. The name then goes through the same
            // TryObjectSymbol lookup that the other closures apply to ready-made references.
            var objRef = new global::Vallavan.Syntax.ObjectReference(global::Vallavan.Syntax.ObjectType.Table, Syntax.Reference.NewNameReference(cfacc.Source.TableName));
            objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, objRef);
            // Tag 1 is ValueSome. A reference that does not resolve (ValueNone) or that resolves
            // to another symbol records nothing. Item is read only after the tag test passes,
            // because && short-circuits.
            if ((objSym.Tag == 1) && (objSym.Item == targetSymbol))
            {
                Vallavan.Syntax.Identifier item = id;
                global::Vallavan.Semantics.SemanticAnalysis.Link linkTo;
                // item1 is the formula's table name; both identifiers and identifiers1 below read
                // the same Identifiers array from it.
                var item1 = cfacc.Source.TableName;
                ImmutableArray<Vallavan.Syntax.Identifier> identifiers = item1.Identifiers;
                ImmutableArray<Vallavan.Syntax.Identifier> identifiers1 = item1.Identifiers;
                // Length - 1 picks the last identifier of the table name; for a name with three
                // identifiers, Length is 3 and index 2 is used. The link carries it as ValueSome
                // beside the property identifier.
                linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewPropertyLink(item, FSharpValueOption<Syntax.Identifier>.NewValueSome(identifiers[identifiers1.Length - 1]));
                // LinkInfo.Create gets the source object reference and the link just built, with
                // null for its last two arguments.
                var info = LinkInfo.Create(sourceObjectRef, linkTo, null, null);
                // The created info is rebuilt with the same values in the same order, except that
                // ctx.DeclarationReferences(options.dkb) goes in as the third argument. The
                // rebuilt info is then wrapped as an external reference link and appended to the
                // shared list.
                results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                return null;
            }
            return null;
        }
    }

    /// <summary>
    /// Closure for a page part: it receives the part identifier and the page reference the part
    /// names. When that reference resolves to the target symbol, it appends a page control link for
    /// the identifier.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PagePartUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> {
        /// <summary>
        /// options, results, sourceObjectRef and targetSymbol are set once by the constructor.
        /// Every Invoke reads options.dkb for lookups and appends to results.
        /// </summary>
        public FindUsages.FindUsageOptions options;
        /// <summary>
        /// The list is shared with whoever created the closure, so every match found by any call is
        /// visible to that caller after the fold. Nothing is ever removed from it here.
        /// </summary>
        public global::System.Collections.Generic.List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
        public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
        /// <summary>
        /// The integer symbol a resolved reference must equal for a usage to be recorded.
        /// </summary>
        public int targetSymbol;


        /// <summary>
        /// Stores the four arguments as given, with no checks, so a null options or results only
        /// fails later when Invoke uses it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PagePartUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
            this.options = options;
            this.results = results;
            this.sourceObjectRef = sourceObjectRef;
            this.targetSymbol = targetSymbol;
        }

        /// <summary>
        /// Runs the check directly with four arguments and returns unit; it needs no position
        /// array.
        /// </summary>
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier pid, global::Vallavan.Syntax.ObjectReference pageRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc) {
            // The page reference arrives already parsed, so it is resolved as is, relative to
            // ctx.ObjectSymbol.
            global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, pageRef);
            if ((objSym.Tag == 1) && (objSym.Item == targetSymbol)) {
                // Unlike the calc formula case, the second slot of the page control link is
                // ValueNone; only the part identifier pid is recorded.
                global::Vallavan.Semantics.SemanticAnalysis.Link linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewPageControlLink(pid, FSharpValueOption<Syntax.Identifier>.ValueNone);
                var info = LinkInfo.Create(sourceObjectRef, linkTo, null, null);
                // The link info is rebuilt the same way as in the calc formula closure, with
                // ctx.DeclarationReferences(options.dkb) in the third argument.
                results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                return null;
            }
            return null;
        }
    }

    /// <summary>
    /// Closure for a report data item that names a table. Its five-argument Invoke does no lookup.
    /// It returns a ReportDataItemTableUsageAtPositions that performs the check when applied to a
    /// position array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemTableUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
        public FindUsages.FindUsageOptions options;
        public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
        public QualifiedObjectReference sourceObjectRef;
        public int targetSymbol;


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReportDataItemTableUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
            this.options = options;
            this.results = results;
            this.sourceObjectRef = sourceObjectRef;
            this.targetSymbol = targetSymbol;
        }

        /// <summary>
        /// Captures ctx, id, tableRef, rdieacc and pacc together with this instance. A usage is
        /// recorded only if the fold later applies the returned function; each application repeats
        /// the check and can append another link.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, Identifier id, ObjectReference tableRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::Microsoft.FSharp.Core.Unit> rdieacc, Folded<Property, Unit> pacc) {
            // The new ReportDataItemTableUsageAtPositions keeps this instance as outer and reads options, results, sourceObjectRef
            // and targetSymbol through it, not through its own copies.
            return new FindUsages.ReportDataItemTableUsageAtPositions(options, results, sourceObjectRef, targetSymbol, this, ctx, id, tableRef, rdieacc, pacc);
        }
    }

    /// <summary>
    /// Second stage of the report data item check. It holds everything the first stage received,
    /// plus the first stage itself as outer, and runs the lookup when given the positions.
    /// </summary>
    [global::System.Serializable]
internal sealed class ReportDataItemTableUsageAtPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit> {
        public FindUsages.FindUsageOptions options;
        public global::System.Collections.Generic.List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
        public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
        public int targetSymbol;
        /// <summary>
        /// outer is hidden from the debugger's variable view. Invoke reads options, results,
        /// sourceObjectRef and targetSymbol through this reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FindUsages.ReportDataItemTableUsage outer;
        /// <summary>
        /// The five values captured from the first-stage Invoke, kept unchanged until the position
        /// array arrives.
        /// </summary>
        public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
        public global::Vallavan.Syntax.Identifier id;
        public global::Vallavan.Syntax.ObjectReference tableRef;
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::Microsoft.FSharp.Core.Unit> rdieacc;
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc;


        /// <summary>
        /// Stores every argument without copying; the same results list object is held both here
        /// and through outer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ReportDataItemTableUsageAtPositions(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.ReportDataItemTableUsage outer, NodePath ctx, Identifier id, ObjectReference tableRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::Microsoft.FSharp.Core.Unit> rdieacc, Folded<Property, Unit> pacc) {
            this.options = options;
            this.results = results;
            this.sourceObjectRef = sourceObjectRef;
            this.targetSymbol = targetSymbol;
            this.outer = outer;
            this.ctx = ctx;
            this.id = id;
            this.tableRef = tableRef;
            this.rdieacc = rdieacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Resolves the captured table reference and, on a match, appends a report data item link
        /// for the captured identifier. The check does not depend on p.
        /// </summary>
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
            global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym;
            global::Vallavan.Semantics.SemanticAnalysis.Link linkTo;
            global::Vallavan.Semantics.SemanticAnalysis.LinkInfo info;

            // tupledArg is the first-stage closure; settings are taken from it rather than from
            // this instance's own copies.
            var tupledArg = this.outer;
            var ctx = this.ctx;
            var id = this.id;
            var tableRef = this.tableRef;
            var items = this.rdieacc;
            var pacc = this.pacc;
            // The table reference is resolved relative to the captured node path's object symbol,
            // the same as in the other closures.
            objSym = tupledArg.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, tableRef);
            if ((objSym.Tag == 1) && (objSym.Item == tupledArg.targetSymbol)) {
                // A report data item link carries only the data item identifier, with no second
                // identifier slot.
                linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewReportDataItemLink(id);
                info = LinkInfo.Create(tupledArg.sourceObjectRef, linkTo, null, null);
                // Wrapped as an external reference link with the captured node path's declaration
                // references, matching the other table checks.
                tupledArg.results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(tupledArg.options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                return null;
            }
            return null;
        }
    }

    /// <summary>
    /// Closure for a field whose data type can name an object. It pulls an object reference out of
    /// the field's type definition, and only a type that yields one can produce a field link.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldTypeUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Tuple<int, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.TypeDefinition>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<Position>, Microsoft.FSharp.Core.Unit> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldTypeUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            /// <summary>
            /// Runs with the whole field header as a tuple and returns unit after at most one
            /// append.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::System.Tuple<int, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.TypeDefinition> fh, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Core.Unit> tdacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // Item3 of the header is the field's TypeDefinition, stored under the name index,
                // and Item2 is its identifier; Item1 is not read.
                var index = fh.Item3;
                var id = fh.Item2;
                // The extension method turns the type definition into an optional object
                // reference.
                var oref = Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(index);
                // A null result means the type names no object, so the field is skipped without
                // any lookup.
                if (oref != null)
                {
                    var objRef = oref.Value;
                    global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, objRef);
                    if ((objSym.Tag == 1) && (objSym.Item == targetSymbol))
                    {
                        // A field link records just the field's identifier.
                        global::Vallavan.Semantics.SemanticAnalysis.Link linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewFieldLink(id);
                        var info = LinkInfo.Create(sourceObjectRef, linkTo, null, null);
                        results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                        return null;
                    }
                    // Reached when the type names an object that does not resolve to the target
                    // symbol.
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Closure for a query data item's table. Invoke returns a position-taking function built
        /// with FuncConvert.FromAction, and Record does the work each time that function is
        /// applied.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryDataItemTableUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QueryElement, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryDataItemTableUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            // The query data item slot takes its positions last; the check itself needs none of them.
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tableRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QueryElement, global::Microsoft.FSharp.Core.Unit> qeacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc) =>
                FuncConvert.FromAction<ImmutableArray<Position>>(p => Record(ctx, id, tableRef, qeacc, pacc));

            /// <summary>
            /// Resolves tableRef against ctx.ObjectSymbol and, on a match, appends an external
            /// reference link for a query data item link on id. qeacc and pacc are passed in but
            /// the check does not read them.
            /// </summary>
            private global::Microsoft.FSharp.Core.Unit Record(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tableRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QueryElement, global::Microsoft.FSharp.Core.Unit> qeacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc) {
                global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, tableRef);
                if ((objSym.Tag == 1) && (objSym.Item == targetSymbol))
                {
                    // The query data item link carries only the data item identifier.
                    global::Vallavan.Semantics.SemanticAnalysis.Link linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewQueryDataItemLink(id);
                    var info = LinkInfo.Create(sourceObjectRef, linkTo, null, null);
                    results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                    return null;
                }
                return null;
            }
        }
        /// <summary>
        /// Closure for an XML port table element. It checks the element's table reference in one
        /// five-argument call and returns unit, with no separate position stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortTableElementUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortTableElementUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            /// <summary>
            /// nacc and pacc arrive with the node but take no part in the check; only ctx, id and
            /// tableRef decide the result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tableRef, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc) {
                global::Microsoft.FSharp.Core.FSharpValueOption<int> objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, tableRef);
                if ((objSym.Tag == 1) && (objSym.Item == targetSymbol)) {
                    // On a match, the element identifier becomes an XmlPortTableElementLink and is
                    // then wrapped like the other table links.
                    global::Vallavan.Semantics.SemanticAnalysis.Link linkTo = global::Vallavan.Semantics.SemanticAnalysis.Link.NewXmlPortTableElementLink(id);
                    var info = LinkInfo.Create(sourceObjectRef, linkTo, null, null);
                    results.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.dkb), info.eva, info.evb, info.evc, info.evd, info.eve)));
                    return null;
                }
                return null;
            }
        }
        /// <summary>
        /// Closure for a codeunit's implements list. Invoke captures the codeunit's id, name,
        /// interface references and body, and returns a CodeunitImplementsUsageAtPositions that
        /// walks the interfaces when applied to positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CodeunitImplementsUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CodeunitImplementsUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            /// <summary>
            /// No lookup happens here; every interface is checked only when the returned function
            /// is applied, and again on each further application.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc) {
                return new FindUsages.CodeunitImplementsUsageAtPositions(options, results, sourceObjectRef, targetSymbol, this, ctx, id, name, interfaces, cbacc);
            }
        }

        /// <summary>
        /// Second stage of the implements check. It holds the captured codeunit data plus the first
        /// stage as outer, and reads its settings through outer.
        /// </summary>
        [global::System.Serializable]
internal sealed class CodeunitImplementsUsageAtPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit> {
            public FindUsages.FindUsageOptions options;
            public global::System.Collections.Generic.List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public global::Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;
            /// <summary>
            /// outer is hidden from the debugger's variable view; Invoke takes options, results,
            /// sourceObjectRef and targetSymbol from it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FindUsages.CodeunitImplementsUsage outer;
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces;
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit> cbacc;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
internal CodeunitImplementsUsageAtPositions(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.CodeunitImplementsUsage outer, NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
                this.outer = outer;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            /// <summary>
            /// Appends one Implements link for each listed interface that resolves to the target
            /// symbol. The codeunit's id, name and body do not affect the result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                var tupledArg = this.outer;
                var ctx = this.ctx;
                var interfaces = this.interfaces;
                // Walk with two interfaces I1 and I2: l is I1's cell and l2 is I2's cell, so I1 is
                // checked. Then l becomes I2's cell and l2 becomes the empty list, which is not
                // null, so I2 is checked. Then l is the empty list, its tail is null, and the loop
                // ends.
                FSharpList<ObjectReference> l = interfaces;
                FSharpList<ObjectReference> l2 = l.TailOrNull;
                while (l2 != null)
                {
                    var objRef = l.HeadOrDefault;
                    var objSym = tupledArg.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, objRef);
                    if ((objSym.Tag == 1) && (objSym.Item == tupledArg.targetSymbol))
                    {
                        // No early exit, so an interface listed twice that resolves to the target
                        // adds two links. These links are plain external object links built from
                        // sourceObjectRef, without a LinkInfo or declaration references.
                        tupledArg.results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(tupledArg.sourceObjectRef, FSharpValueOption<ObjectUsageMetadata>.NewValueSome(ObjectUsageMetadata.Implements)));
                    }
                    l = l2;
                    l2 = l.TailOrNull;
                }
                return null;
            }
        }
        /// <summary>
        /// Closure for an interface's extends list. It checks each listed interface in a single
        /// five-argument call and tags each match with Extends.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceExtendsUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration>, global::Microsoft.FSharp.Core.Unit>, ImmutableArray<Position>, Microsoft.FSharp.Core.Unit> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InterfaceExtendsUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            /// <summary>
            /// Only ctx and the interfaces list decide the result; name, the interface body cbacc
            /// and positions p are not read.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Syntax.ProcedureDeclaration>, Unit> cbacc, ImmutableArray<Position> p) {
                var interfaces2 = interfaces;
                FSharpList<ObjectReference> l = interfaces2;
                // The loop works the same way as in CodeunitImplementsUsageAtPositions: it stops when the current node's tail is
                // null, so every element is visited once and an empty list visits none.
                FSharpList<ObjectReference> l2 = l.TailOrNull;
                while (l2 != null)
                {
                    var objRef = l.HeadOrDefault;
                    var objSym = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, objRef);
                    if ((objSym.Tag == 1) && (objSym.Item == targetSymbol))
                    {
                        // The same shape as the implements link, but the metadata is Extends, so a
                        // caller can tell the two kinds of object usage apart.
                        results.Add(global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(sourceObjectRef, FSharpValueOption<ObjectUsageMetadata>.NewValueSome(ObjectUsageMetadata.Extends)));
                    }
                    l = l2;
                    l2 = l.TailOrNull;
                }
                return null;
            }
        }
        /// <summary>
        /// Closure for a page extension's base page. Its five-argument Invoke returns a
        /// PageExtensionBaseUsageAtPositions built from all of its fields, itself and the captured
        /// arguments.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PageExtensionBaseUsage : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionAnalysisViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            public FindUsages.FindUsageOptions options;
            public List<global::Vallavan.Semantics.SemanticAnalysis.Link> results;
            public QualifiedObjectReference sourceObjectRef;
            public int targetSymbol;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageExtensionBaseUsage(FindUsages.FindUsageOptions options, List<global::Vallavan.Semantics.SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol) {
                this.options = options;
                this.results = results;
                this.sourceObjectRef = sourceObjectRef;
                this.targetSymbol = targetSymbol;
            }

            /// <summary>
            /// Captures ctx, id, name, the base page reference and the extension body. The returned
            /// function is what the fold applies to the position array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, int id, string name, ObjectReference basePageOref, Folded<Tuple<Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, FSharpOption<Syntax.PageExtensionViews>, FSharpOption<Syntax.PageExtensionAnalysisViews>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc) {
                return new FindUsages.PageExtensionBaseUsageAtPositions(options, results, sourceObjectRef, targetSymbol, this, ctx, id, name, basePageOref, pebacc);
            }
        }
}
