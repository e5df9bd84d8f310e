/*
 * Builds markup for procedure, event, parameter, permission, type and annotation nodes while a
 * fold walks the syntax tree. Each class is an F# closure object whose Invoke gets the context,
 * already-folded children and source positions, and joins them under one named element; a child's
 * Result is used as its finished markup, while Source is used where the raw node must be rendered
 * again. Stateless classes share a static Instance, and those needing a position formatter or
 * expression combiners take them through their constructor. ProcedureHeaderMarkup is curried: its
 * Invoke captures five arguments in a ProcedureHeaderReturnMarkup, which finishes the header once
 * the return type and positions arrive.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Markup;
using Vallavan.Syntax;
using Vallavan.Folder;

using annoFoldTy  = Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>,Markup.ls>;
using pdFoldTy    = Vallavan.Folder.Folded<Vallavan.Syntax.ProcedureDeclaration,Markup.ls>;
using edFoldTy    = Vallavan.Folder.Folded<Vallavan.Syntax.EventDeclaration,Markup.ls>;
using pdaccTy = Vallavan.Folder.Folded<
    System.Tuple<
        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>,
        Vallavan.Syntax.ProcedureScope,
        Vallavan.Syntax.Identifier,
        Vallavan.Syntax.ParameterDeclaration,
        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>,
        System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>
    >
,Markup.ls>;
using pbFoldTy = Vallavan.Folder.Folded<
    System.Tuple<
        Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>,
        Vallavan.Syntax.Statement,
        System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>
    >,
Markup.ls>;
using pFoldTy = Vallavan.Folder.Folded<Vallavan.Syntax.ParameterDeclaration, Markup.ls>;

using tdFoldTy = Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, Markup.ls>;

using exFoldTy = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, Markup.ls>;

using sFoldTy = Vallavan.Folder.Folded<Vallavan.Syntax.Statement, Markup.ls>;

namespace Vallavan.Xform {
    public static partial class XmlXform {

        internal sealed partial class ParameterDeclarationSequenceMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, pFoldTy, pFoldTy, ImmutableArray<Position>, ls> {
            /// <summary>
            /// Joins two folded parameter declarations, first then second, under one positioned
            /// element; the context is not consulted, so the output depends only on the children
            /// and positions.
            /// </summary>
            public override ls Invoke(TCtx ctx, pFoldTy d1acc, pFoldTy d2acc, ImmutableArray<Position> p) {
                return PositionedElement2(PositionMarkup, "ParameterDeclarationSequence", d1acc.Result, d2acc.Result, p);
            }
        }

        /// <summary>
        /// Renders one parameter as its evaluation mode, its name and its type kind, in that order,
        /// with positions attached to the outer element.
        /// </summary>
        [Serializable]
        internal sealed class ParameterDeclarationMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, ParameterEvaluation, Identifier, tdFoldTy, ImmutableArray<Position>, ls> {
            /// <summary>
            /// Formats a single Position; it is handed down to every helper so nested elements
            /// carry positions in the same form as the outer one.
            /// </summary>
            public FSharpFunc<Position, ls> PositionMarkup;
            /// <summary>
            /// Kept as an unspecialized type function because this class is generic in the context;
            /// each Invoke specializes it to TContext before use.
            /// </summary>
            public FSharpTypeFunc ExpCombiners;

            internal ParameterDeclarationMarkup(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners) {
                this.PositionMarkup = PositionMarkup;
                this.ExpCombiners = ExpCombiners;
            }

            public override ls Invoke(TContext ctx, ParameterEvaluation pe, Identifier id, tdFoldTy tdacc, ImmutableArray<Position> p) {
                // The cast requires the specialization to produce ExpCombiners<TContext, ls>; any
                // other result throws InvalidCastException here, before any markup is built.
                var combiners = (Vallavan.Folder.ExpCombiners<TContext, ls>)ExpCombiners.Specialize<TContext>();
                // The identifier goes through the combiners' fIdentifier, so it is written the
                // same way as identifiers elsewhere, while the type is rendered again from
                // tdacc.Source by TypeKindMarkup and tdacc.Result is not used.
                return PositionedElement3(PositionMarkup, "ParameterDeclaration",
                    ParameterEvaluationMarkup(PositionMarkup, pe),
                    FSharpFunc<TContext, Identifier>.InvokeFast<ls>(combiners.fIdentifier, ctx, id),
                    TypeKindMarkup<TContext>(PositionMarkup, ctx, tdacc.Source),
                    p);
            }
        }

        /// <summary>
        /// Wraps a procedure body with no position element; the positions argument p is accepted to
        /// match the fold's signature but is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureBodyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Folded<VariableDeclarations, ls>>, sFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, FSharpOption<Folded<VariableDeclarations, ls>> vacc, sFoldTy sacc, ImmutableArray<Position> p) {
                // FSharpOption represents None as null, so this test means Some: the body then has
                // two children, declared variables followed by the statement.
                if (vacc != null) {
                    Folded<VariableDeclarations, ls> variables = vacc.Value;
                    return Element2("ProcedureBody", variables.Result, sacc.Result);
                }
                // Without variable declarations the body holds only the statement's markup, so
                // readers of the output must accept a ProcedureBody with one or two children.
                return ls.NewElement("ProcedureBody", sacc.Result);
            }

            internal static readonly ProcedureBodyMarkup<TContext> Instance = new ProcedureBodyMarkup<TContext>();
        }

        /// <summary>
        /// Curried in two stages: Invoke only captures the optional name and returns a function
        /// that still waits for the folded type definition.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Identifier>, FSharpFunc<tdFoldTy, ls>> {
            /// <summary>
            /// Nothing is built until the returned function runs; for a name "r" it yields
            /// ReturnType with a Name attribute of "r" followed by the type markup, and for None
            /// just the type markup.
            /// </summary>
            public override FSharpFunc<tdFoldTy, ls> Invoke(TContext ctx, FSharpOption<Identifier> idacc) {
                // A named return type carries its name; an unnamed one only its type.
                return FuncConvert.FromFunc((tdFoldTy tdacc) => idacc == null
                    ? ls.NewElement("ReturnType", tdacc.Result)
                    : Element2("ReturnType", ls.NewAttribute("Name", idacc.Value.Name), tdacc.Result));
            }

            internal static readonly IdentifierTypeMarkup<TContext> Instance = new IdentifierTypeMarkup<TContext>();
        }

        /// <summary>
        /// Splits a seven-argument curried header function into a five-argument stage here and a
        /// two-argument stage in ProcedureHeaderReturnMarkup.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureHeaderMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, annoFoldTy, ProcedureScope, Identifier, pFoldTy, FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<ImmutableArray<Position>, ls>>> {
            public FSharpFunc<Position, ls> PositionMarkup;
            public FSharpTypeFunc ExpCombiners;

            internal ProcedureHeaderMarkup(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners) {
                this.PositionMarkup = PositionMarkup;
                this.ExpCombiners = ExpCombiners;
            }

            /// <summary>
            /// Passing this lets the continuation read PositionMarkup and ExpCombiners through
            /// header, so both stages use the same formatter and combiners.
            /// </summary>
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<ImmutableArray<Position>, ls>> Invoke(TContext ctx, annoFoldTy annos, ProcedureScope ps, Identifier id, pFoldTy pdacc) {
                return new ProcedureHeaderReturnMarkup<TContext>(PositionMarkup, ExpCombiners, this, ctx, annos, ps, id, pdacc);
            }
        }

        /// <summary>
        /// Holds the first stage's arguments until the return type and positions are supplied; each
        /// field is set once by the constructor.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureHeaderReturnMarkup<TContext> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, ImmutableArray<Position>, ls> {
            public FSharpFunc<Position, ls> PositionMarkup;
            public FSharpTypeFunc ExpCombiners;
            /// <summary>
            /// The stage that created this object; Invoke reads the position formatter and
            /// combiners through it, which hold the same references as the fields above.
            /// </summary>
            public ProcedureHeaderMarkup<TContext> header;
            public TContext ctx;
            public annoFoldTy annos;
            public ProcedureScope ps;
            public Identifier id;
            public pFoldTy pdacc;

            internal ProcedureHeaderReturnMarkup(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners, ProcedureHeaderMarkup<TContext> header, TContext ctx, annoFoldTy annos, ProcedureScope ps, Identifier id, pFoldTy pdacc) {
                this.PositionMarkup = PositionMarkup;
                this.ExpCombiners = ExpCombiners;
                this.header = header;
                this.ctx = ctx;
                this.annos = annos;
                this.ps = ps;
                this.id = id;
                this.pdacc = pdacc;
            }

            /// <summary>
            /// The return type is rendered from rtacc.Source, the raw optional ReturnType, by
            /// ReturnTypeMarkup, so the folded rtacc.Result is not part of the output; children
            /// appear as scope, name, parameters, return type.
            /// </summary>
            public override ls Invoke(Folded<FSharpOption<ReturnType>, ls> rtacc, ImmutableArray<Position> p) {
                // Same specialization and cast rule as in ParameterDeclarationMarkup: a mismatched
                // combiner type throws before the header is built.
                var combiners = (Vallavan.Folder.ExpCombiners<TContext, ls>)header.ExpCombiners.Specialize<TContext>();
                return PositionedElement4(header.PositionMarkup, "ProcedureHeader",
                    ProcedureScopeMarkup(header.PositionMarkup, ps),
                    FSharpFunc<TContext, Identifier>.InvokeFast<ls>(combiners.fIdentifier, ctx, id),
                    pdacc.Result,
                    ReturnTypeMarkup<TContext>(header.PositionMarkup, header.ExpCombiners, ctx, rtacc.Source),
                    p);
            }
        }

        /// <summary>
        /// Gives an empty procedure list its own element with empty content, so the output marks
        /// the absence instead of leaving nothing.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureDeclarationEmptyMarkup<TContext> : FSharpFunc<TContext, ls> {
            public override ls Invoke(TContext ctx) {
                return ls.NewElement("ProcedureDeclarationEmpty", ls.Empty);
            }

            internal static readonly ProcedureDeclarationEmptyMarkup<TContext> Instance = new ProcedureDeclarationEmptyMarkup<TContext>();
        }

        /// <summary>
        /// Joins two folded procedure declarations in order under an unpositioned element; the
        /// context is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureDeclarationSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, pdFoldTy, pdFoldTy, ls> {
            public override ls Invoke(TContext ctx, pdFoldTy pd1acc, pdFoldTy pd2acc) {
                return Element2("ProcedureDeclarationSequence", pd1acc.Result, pd2acc.Result);
            }

            internal static readonly ProcedureDeclarationSequenceMarkup<TContext> Instance = new ProcedureDeclarationSequenceMarkup<TContext>();
        }

        /// <summary>
        /// Renders a procedure as its header and, when present, its body, with positions on the
        /// outer element.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureDeclarationMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, ProcedureDeclaration, pdaccTy, FSharpOption<pbFoldTy>, ImmutableArray<Position>, ls> {
            public FSharpFunc<Position, ls> PositionMarkup;

            internal ProcedureDeclarationMarkup(FSharpFunc<Position, ls> PositionMarkup) {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// The node itself is not read; everything comes from the folded header and the
            /// optional folded body.
            /// </summary>
            public override ls Invoke(TContext ctx, ProcedureDeclaration node, pdaccTy phacc, FSharpOption<pbFoldTy> pbacc, ImmutableArray<Position> p) {
                // Null is None for FSharpOption; with a body the element has two children, and
                // without one only the header, so the element is never empty.
                if (pbacc != null) {
                    pbFoldTy body = pbacc.Value;
                    return PositionedElement2(PositionMarkup, "ProcedureDeclaration", phacc.Result, body.Result, p);
                }
                return PositionedElement1(PositionMarkup, "ProcedureDeclaration", phacc.Result, p);
            }
        }

        /// <summary>
        /// Uses the fixed PositionElementMarkup.Instance instead of an injected formatter, so event
        /// headers are positioned the same way whatever formatter the other classes were given.
        /// </summary>
        [Serializable]
        internal sealed class EventHeaderMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, annoFoldTy, Identifier, pFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, annoFoldTy annos, Identifier id, pFoldTy pdacc, ImmutableArray<Position> p) {
                // The name is written directly from id.Name as an attribute rather than through
                // the expression combiners, then annotations, then parameters.
                return PositionedElement3(XmlXform.PositionElementMarkup.Instance, "EventHeader", ls.NewAttribute("Name", id.Name), annos.Result, pdacc.Result, p);
            }

            internal static readonly EventHeaderMarkup<TContext> Instance = new EventHeaderMarkup<TContext>();
        }

        /// <summary>
        /// Gives an empty event list its own marker element with empty content, as
        /// ProcedureDeclarationEmptyMarkup does for procedures.
        /// </summary>
        [Serializable]
        internal sealed class EventDeclarationEmptyMarkup<TContext> : FSharpFunc<TContext, ls> {
            public override ls Invoke(TContext ctx) {
                return ls.NewElement("EventDeclarationEmpty", ls.Empty);
            }

            internal static readonly EventDeclarationEmptyMarkup<TContext> Instance = new EventDeclarationEmptyMarkup<TContext>();
        }

        /// <summary>
        /// Joins two folded event declarations in order under an unpositioned element; the context
        /// is ignored.
        /// </summary>
        [Serializable]
        internal sealed class EventDeclarationSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, edFoldTy, edFoldTy, ls> {
            public override ls Invoke(TContext ctx, edFoldTy ed1acc, edFoldTy ed2acc) {
                return Element2("EventDeclarationSequence", ed1acc.Result, ed2acc.Result);
            }

            internal static readonly EventDeclarationSequenceMarkup<TContext> Instance = new EventDeclarationSequenceMarkup<TContext>();
        }

        /// <summary>
        /// Wraps only the folded header's markup and adds no positions of its own.
        /// </summary>
        [Serializable]
        internal sealed class EventDeclarationMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, ls>, ls> {
            public override ls Invoke(TContext ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, ls> ehacc) {
                return ls.NewElement("EventDeclaration", ehacc.Result);
            }

            internal static readonly EventDeclarationMarkup<TContext> Instance = new EventDeclarationMarkup<TContext>();
        }

        /// <summary>
        /// Builds the outermost element, in the fixed order variable declarations, procedures,
        /// events, with positions attached.
        /// </summary>
        [Serializable]
        internal sealed class CodeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<VariableDeclarations>, ls>, pdFoldTy, edFoldTy, ImmutableArray<Position>, ls> {
            public FSharpFunc<Position, ls> PositionMarkup;

            internal CodeMarkup(FSharpFunc<Position, ls> PositionMarkup) {
                this.PositionMarkup = PositionMarkup;
            }

            public override ls Invoke(TContext ctx, Folded<FSharpList<VariableDeclarations>, ls> vdsacc, pdFoldTy pdacc, edFoldTy edacc, ImmutableArray<Position> p) {
                return PositionedElement3(PositionMarkup, "Code", vdsacc.Result, pdacc.Result, edacc.Result, p);
            }
        }

        /// <summary>
        /// Writes a named type as a DotNetType element holding the folded qualified name; the
        /// TypeDefinition argument is not read.
        /// </summary>
        [Serializable]
        internal sealed class QualifiedTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<QualifiedName, ls>, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, TypeDefinition td, Folded<QualifiedName, ls> idacc, ImmutableArray<Position> p) {
                return PositionedElement1(XmlXform.PositionElementMarkup.Instance, "DotNetType", idacc.Result, p);
            }

            internal static readonly QualifiedTypeMarkup<TContext> Instance = new QualifiedTypeMarkup<TContext>();
        }

        /// <summary>
        /// Writes the dimension list through DimensionsMarkup before the element type's markup, so
        /// the dimensions come first in the ArrayType element.
        /// </summary>
        [Serializable]
        internal sealed class ArrayTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, FSharpList<int>, tdFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, TypeDefinition td, FSharpList<int> dimensions, tdFoldTy tdacc, ImmutableArray<Position> p) {
                return PositionedElement2(XmlXform.PositionElementMarkup.Instance, "ArrayType", DimensionsMarkup(dimensions), tdacc.Result, p);
            }

            internal static readonly ArrayTypeMarkup<TContext> Instance = new ArrayTypeMarkup<TContext>();
        }

        /// <summary>
        /// Writes a map type as a DictionaryType element with the key type's markup before the
        /// value type's.
        /// </summary>
        [Serializable]
        internal sealed class MapTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, tdFoldTy, tdFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, TypeDefinition td, tdFoldTy keyacc, tdFoldTy valueacc, ImmutableArray<Position> p) {
                return PositionedElement2(XmlXform.PositionElementMarkup.Instance, "DictionaryType", keyacc.Result, valueacc.Result, p);
            }

            internal static readonly MapTypeMarkup<TContext> Instance = new MapTypeMarkup<TContext>();
        }

        /// <summary>
        /// Writes the element type's markup inside a ListType element with positions; td is not
        /// read.
        /// </summary>
        [Serializable]
        internal sealed class NestedTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, tdFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, TypeDefinition td, tdFoldTy eacc, ImmutableArray<Position> p) {
                return PositionedElement1(XmlXform.PositionElementMarkup.Instance, "ListType", eacc.Result, p);
            }

            internal static readonly NestedTypeMarkup<TContext> Instance = new NestedTypeMarkup<TContext>();
        }

        /// <summary>
        /// Receives no folded children, so it renders the TypeDefinition itself through
        /// TypeKindMarkup with the fixed position formatter.
        /// </summary>
        [Serializable]
        internal sealed class SimpleTypeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, ls> {
            public override ls Invoke(TContext ctx, TypeDefinition td) {
                // A type of no other kind is written by its kind, as parameters and return types are.
                return TypeKindMarkup(XmlXform.PositionElementMarkup.Instance, ctx, td);
            }

            internal static readonly SimpleTypeMarkup<TContext> Instance = new SimpleTypeMarkup<TContext>();
        }

        /// <summary>
        /// Writes an Annotation element: a Name attribute taken from the identifier, then the
        /// folded expression's markup, with positions.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierExpressionMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, exFoldTy, ImmutableArray<Position>, ls> {
            public override ls Invoke(TContext ctx, Identifier id, exFoldTy eacc, ImmutableArray<Position> p) {
                return PositionedElement2(XmlXform.PositionElementMarkup.Instance, "Annotation", ls.NewAttribute("Name", id.Name), eacc.Result, p);
            }

            internal static readonly IdentifierExpressionMarkup<TContext> Instance = new IdentifierExpressionMarkup<TContext>();
        }

        /// <summary>
        /// Each cons step nests the rest of the list, so two annotations give Annotations(first,
        /// Annotations(second, tail)), where tail is whatever the empty case folds to.
        /// </summary>
        [Serializable]
        internal sealed class AnnotationConsMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Annotation, ls>, annoFoldTy, ls> {
            public override ls Invoke(TContext ctx, Folded<Annotation, ls> aacc, annoFoldTy asacc) {
                return Element2("Annotations", aacc.Result, asacc.Result);
            }

            internal static readonly AnnotationConsMarkup<TContext> Instance = new AnnotationConsMarkup<TContext>();
        }

        /// <summary>
        /// Gives an empty permission list its own marker element with empty content.
        /// </summary>
        [Serializable]
        internal sealed class PermissionEmptyMarkup<TContext> : FSharpFunc<TContext, ls> {
            public override ls Invoke(TContext ctx) {
                return ls.NewElement("PermissionEmpty", ls.Empty);
            }

            internal static readonly PermissionEmptyMarkup<TContext> Instance = new PermissionEmptyMarkup<TContext>();
        }

        /// <summary>
        /// Joins two folded permissions in order under an element positioned by the injected
        /// formatter.
        /// </summary>
        [Serializable]
        internal sealed class PermissionSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Permission, ls>, Folded<Permission, ls>, ImmutableArray<Position>, ls> {
            public FSharpFunc<Position, ls> PositionMarkup;

            internal PermissionSequenceMarkup(FSharpFunc<Position, ls> PositionMarkup) {
                this.PositionMarkup = PositionMarkup;
            }

            public override ls Invoke(TContext ctx, Folded<Permission, ls> p1acc, Folded<Permission, ls> p2acc, ImmutableArray<Position> p) {
                return PositionedElement2(PositionMarkup, "PermissionSequence", p1acc.Result, p2acc.Result, p);
            }
        }

        [Serializable]
        internal sealed partial class PropertyPermissionMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, PermissionInfo, ImmutableArray<Position>, ls> {
            /// <summary>
            /// Formats positions for the property permission element; it is set once by the
            /// constructor below.
            /// </summary>
            public FSharpFunc<Position, ls> PositionMarkup;

            internal PropertyPermissionMarkup(FSharpFunc<Position, ls> PositionMarkup) {
                this.PositionMarkup = PositionMarkup;
            }
        }

        /// <summary>
        /// Gives an absent property its own marker element with empty content, matching the other
        /// empty cases here.
        /// </summary>
        [Serializable]
        internal sealed class PropertyEmptyMarkup<TContext> : FSharpFunc<TContext, ls> {
            public override ls Invoke(TContext ctx) {
                return ls.NewElement("PropertyEmpty", ls.Empty);
            }

            internal static readonly PropertyEmptyMarkup<TContext> Instance = new PropertyEmptyMarkup<TContext>();
        }
    }
}
