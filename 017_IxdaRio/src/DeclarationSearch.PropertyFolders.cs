/*
 * Supplies the per-property callbacks that a fold over syntax trees invokes when it reaches a
 * property. Each callback is an F# function object, so F# folding code can call it with curried
 * arguments. Every callback ignores the node path, property, key and positions it is given. It
 * returns a link sequence: either an initial sequence it was built with, or the Result of an
 * accumulator the fold has already computed for the property's value. The expression and procedure
 * callbacks take their arguments in stages, returning a closure that captures the first group and
 * finishes once the rest arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        internal sealed partial class PropertyBoolInitial : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, bool, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Returns initial unchanged for a bool-valued property, so the value, key and
            /// positions have no effect on the result.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Used for properties whose value is a single object reference. The reference is not
        /// inspected, so the result for such a property is exactly the sequence given to the
        /// constructor.
        /// </summary>
        internal sealed class KeepInitialOnObjectReference : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, ObjectReference, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Returned as is by Invoke. Because the field is public and mutable, assigning it
            /// changes what every later call returns.
            /// </summary>
            public IEnumerable<Link> initial;

            internal KeepInitialOnObjectReference(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Ignores all five arguments, including the ObjectReference, and hands back initial.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// The same pass-through as KeepInitialOnObjectReference, for a property holding a list of
        /// object references. An empty list and a long list give the same result.
        /// </summary>
        internal sealed class KeepInitialOnObjectReferences : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            public IEnumerable<Link> initial;

            internal KeepInitialOnObjectReferences(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Permission property. The fold has already turned the permissions into links, so this
        /// step just takes the accumulated Result and drops the context, key and positions.
        /// </summary>
        internal sealed class PermissionsFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Permission, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Shared singleton. The class has no fields, so one instance can serve every call.
            /// </summary>
            internal static readonly PermissionsFolder Instance = new PermissionsFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, Folded<Permission, IEnumerable<Link>> permacc, ImmutableArray<Position> p)
            {
                return permacc.Result;
            }
        }

        /// <summary>
        /// Expression-valued property, applied in two stages. The first five arguments, ending with
        /// the expression's own position, produce a closure, and that closure returns the links
        /// once the property's position array is supplied.
        /// </summary>
        internal sealed class ExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Expression, IEnumerable<Link>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            internal static readonly ExpressionFolder Instance = new ExpressionFolder();

            /// <summary>
            /// Captures all five arguments in a new ExpressionFolderResult rather than computing
            /// anything now. A caller that applies only these arguments gets a function still
            /// waiting for the positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath ctx, Property node, Identifier k, Folded<Expression, IEnumerable<Link>> eacc, Position epos)
            {
                return new ExpressionFolderResult(this, ctx, node, k, eacc, epos);
            }
        }

        /// <summary>
        /// Second-stage closure built by ExpressionFolder. It holds the captured arguments until
        /// the position array arrives.
        /// </summary>
        internal sealed class ExpressionFolderResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            public ExpressionFolder owner;
            public NodePath ctx;
            public Property node;
            public Identifier k;
            public Folded<Expression, IEnumerable<Link>> eacc;
            public Position epos;

            internal ExpressionFolderResult(ExpressionFolder owner, NodePath ctx, Property node, Identifier k, Folded<Expression, IEnumerable<Link>> eacc, Position epos)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// The result depends only on eacc: neither the positions passed in nor the other
            /// captured fields affect the links returned.
            /// </summary>
            public override IEnumerable<Link> Invoke(ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
        }

        /// <summary>
        /// Built like ExpressionFolder but with its own closure type. For the same arguments the
        /// two produce the same links, since both end by returning the expression accumulator's
        /// Result.
        /// </summary>
        internal sealed class AlternateExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Expression, IEnumerable<Link>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            internal static readonly AlternateExpressionFolder Instance = new AlternateExpressionFolder();

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath ctx, Property node, Identifier k, Folded<Expression, IEnumerable<Link>> eacc, Position epos)
            {
                return new AlternateExpressionResult(this, ctx, node, k, eacc, epos);
            }
        }

        /// <summary>
        /// Closure returned by AlternateExpressionFolder, with the same captured fields as
        /// ExpressionFolderResult.
        /// </summary>
        internal sealed class AlternateExpressionResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            public AlternateExpressionFolder owner;
            public NodePath ctx;
            public Property node;
            public Identifier k;
            public Folded<Expression, IEnumerable<Link>> eacc;
            public Position epos;

            internal AlternateExpressionResult(AlternateExpressionFolder owner, NodePath ctx, Property node, Identifier k, Folded<Expression, IEnumerable<Link>> eacc, Position epos)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// Returns eacc.Result whatever p holds.
            /// </summary>
            public override IEnumerable<Link> Invoke(ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
        }

        /// <summary>
        /// Table-relation list property. Returns the Result the fold built over the whole list
        /// rather than handling relations one by one here.
        /// </summary>
        internal sealed class TableRelationFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<TableRelation>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly TableRelationFolder Instance = new TableRelationFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, IEnumerable<Link>> trsacc, ImmutableArray<Position> p)
            {
                return trsacc.Result;
            }
        }

        /// <summary>
        /// View-expression property. Returns veacc.Result, ignoring the identifier s and the
        /// positions.
        /// </summary>
        internal sealed class ViewFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<ViewExpression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly ViewFolder Instance = new ViewFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier s, Folded<ViewExpression, IEnumerable<Link>> veacc, ImmutableArray<Position> p)
            {
                return veacc.Result;
            }
        }

        /// <summary>
        /// Order-by list property. Returns the links already accumulated for the whole list of
        /// OrderByExpression values.
        /// </summary>
        internal sealed class OrderByFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<OrderByExpression>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly OrderByFolder Instance = new OrderByFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, IEnumerable<Link>> obesacc, ImmutableArray<Position> p)
            {
                return obesacc.Result;
            }
        }

        /// <summary>
        /// Property holding a list of Condition values. Returns leacc.Result without looking at the
        /// conditions themselves.
        /// </summary>
        internal sealed class SortingColumnFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<Condition>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly SortingColumnFolder Instance = new SortingColumnFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<Condition>, IEnumerable<Link>> leacc, ImmutableArray<Position> p)
            {
                return leacc.Result;
            }
        }

        /// <summary>
        /// CalcFormula property. The formula's links come entirely from the fold's accumulator.
        /// </summary>
        internal sealed class CalcFormulaFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<CalcFormula, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly CalcFormulaFolder Instance = new CalcFormulaFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, Folded<CalcFormula, IEnumerable<Link>> cfacc, ImmutableArray<Position> p)
            {
                return cfacc.Result;
            }
        }

        /// <summary>
        /// Property holding a list of identifiers. Returns the links the fold gathered across the
        /// list.
        /// </summary>
        internal sealed class FieldsFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<Identifier>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly FieldsFolder Instance = new FieldsFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, IEnumerable<Link>> fieldsacc, ImmutableArray<Position> p)
            {
                return fieldsacc.Result;
            }
        }

        /// <summary>
        /// Single-identifier property. Returns idacc.Result, so the identifier s and the positions
        /// do not change the outcome.
        /// </summary>
        internal sealed class IdentifierFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Identifier, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            internal static readonly IdentifierFolder Instance = new IdentifierFolder();

            public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier s, Folded<Identifier, IEnumerable<Link>> idacc, ImmutableArray<Position> p)
            {
                return idacc.Result;
            }
        }

        /// <summary>
        /// Procedure-like property, applied in stages. Context, property, annotations accumulator,
        /// name and parameter accumulator yield a ProcedureLinks closure. That closure then takes
        /// the return-type accumulator, the body accumulator and the positions.
        /// </summary>
        internal sealed class ProceduresStatementBlockAndReturnTypeFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Folded<FSharpList<Annotation>, IEnumerable<Link>>, Identifier, Folded<ParameterDeclaration, IEnumerable<Link>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Link>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Link>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>>>
        {
            internal static readonly ProceduresStatementBlockAndReturnTypeFolder Instance = new ProceduresStatementBlockAndReturnTypeFolder();

            /// <summary>
            /// Only captures its arguments, so no links are built until ProcedureLinks receives its
            /// three remaining ones. The declared return type, three nested single-argument
            /// functions, is the shape the three-argument ProcedureLinks class provides.
            /// </summary>
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Link>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Link>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>> Invoke(NodePath ctx, Property node, Folded<FSharpList<Annotation>, IEnumerable<Link>> annosacc, Identifier n, Folded<ParameterDeclaration, IEnumerable<Link>> paramacc)
            {
                return new ProcedureLinks(this, ctx, node, annosacc, n, paramacc);
            }
        }

        /// <summary>
        /// Second-stage closure built by ProceduresStatementBlockAndReturnTypeFolder. It keeps the
        /// annotation and parameter accumulators so they can be joined with the return-type and
        /// body accumulators supplied later.
        /// </summary>
        internal sealed class ProcedureLinks : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Link>>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            public ProceduresStatementBlockAndReturnTypeFolder owner;
            public NodePath ctx;
            public Property node;
            public Folded<FSharpList<Annotation>, IEnumerable<Link>> annosacc;
            public Identifier n;
            public Folded<ParameterDeclaration, IEnumerable<Link>> paramacc;

            internal ProcedureLinks(ProceduresStatementBlockAndReturnTypeFolder owner, NodePath ctx, Property node, Folded<FSharpList<Annotation>, IEnumerable<Link>> annosacc, Identifier n, Folded<ParameterDeclaration, IEnumerable<Link>> paramacc)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.annosacc = annosacc;
                this.n = n;
                this.paramacc = paramacc;
            }

            /// <summary>
            /// For example, 2 annotation links, 1 parameter link, none from the return type and 3
            /// from the body give a 6-link result. The positions p play no part in it.
            /// </summary>
            public override IEnumerable<Link> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<Link>> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Link>> pbacc, ImmutableArray<Position> p)
            {
                // Links come out in a fixed order: annotations first, then parameters, then the
                // return type, then the procedure body. Concat is lazy, so none of the four
                // sequences is enumerated until the caller walks the result, and each is
                // enumerated again on every walk.
                return annosacc.Result.Concat(paramacc.Result).Concat(retOpt.Result).Concat(pbacc.Result);
            }
        }
    }
}
