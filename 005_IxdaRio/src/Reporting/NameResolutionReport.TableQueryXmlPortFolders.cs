/*
 * These closures combine name resolution results that a tree fold has already gathered from child
 * nodes of table, query and XML port syntax. Each Invoke receives the node path and the folded
 * children, and sometimes a position array. It returns the children's Result sequences, joined
 * with Enumerable.Concat in argument order, so the first child's results come first. Concat is
 * lazy, so nothing is enumerated until the caller reads the final sequence. Stateless folders
 * expose one shared Instance, builder classes return a closure over positions that performs the
 * join when invoked, and two classes hold a fixed sequence that they return for any path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.Reporting
{
    public static partial class NameResolutionReport
    {
        internal sealed partial class FieldsAndPropertyResults : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Joins the field list results with the property results, fields first; both Result
            /// values are read when this runs, not when the closure is created.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return fieldsacc.Result.Concat(pacc.Result);
            }
        }

        /// <summary>
        /// Passes the folded key results through unchanged, so a key contributes exactly what its
        /// children produced.
        /// </summary>
        internal sealed class KeyFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Key, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Holds no fields, so this single instance can be shared by every fold that needs it.
            /// </summary>
            internal static readonly KeyFolder Instance = new KeyFolder();

            /// <summary>
            /// Extending the optimized F# closure base lets the folder be called with all three
            /// arguments at once instead of through a chain of one-argument functions.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Key, IEnumerable<NameResolutionResult>> kacc, ImmutableArray<Position> p)
            {
                return kacc.Result;
            }
        }

        /// <summary>
        /// Combines two field results into one sequence, the first field's results before the
        /// second's; neither sequence is enumerated here.
        /// </summary>
        internal sealed class FieldFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Field, IEnumerable<NameResolutionResult>>, Folded<Field, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldFolder Instance = new FieldFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Field, IEnumerable<NameResolutionResult>> f1acc, Folded<Field, IEnumerable<NameResolutionResult>> f2acc)
            {
                return f1acc.Result.Concat(f2acc.Result);
            }
        }

        /// <summary>
        /// Merges a field definition's type results with its property results, type results first;
        /// the output comes from the two folded children alone.
        /// </summary>
        internal sealed class FieldSpecFolder : OptimizedClosures.FSharpFunc<NodePath, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldSpecFolder Instance = new FieldSpecFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, IEnumerable<NameResolutionResult>> tdacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc, ImmutableArray<Position> p)
            {
                return tdacc.Result.Concat(pacc.Result);
            }
        }

        /// <summary>
        /// For a field given by name, yields the identifier's results followed by the property
        /// results.
        /// </summary>
        internal sealed class FieldNameFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldNameFolder Instance = new FieldNameFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<NameResolutionResult>> idacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc, ImmutableArray<Position> p)
            {
                return idacc.Result.Concat(pacc.Result);
            }
        }

        /// <summary>
        /// Passes a single folded field's results through as they are.
        /// </summary>
        internal sealed class FieldPairFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Field, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldPairFolder Instance = new FieldPairFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Field, IEnumerable<NameResolutionResult>> facc, ImmutableArray<Position> p)
            {
                return facc.Result;
            }
        }

        /// <summary>
        /// Returns the sequence given at construction for every node path, whatever that path is.
        /// </summary>
        internal sealed class ConstantResultClosure : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The same reference is returned on each call; nothing is copied, so every caller
            /// shares one sequence object.
            /// </summary>
            public IEnumerable<NameResolutionResult> initial;

            internal ConstantResultClosure(IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Appends the second field group's results after the first's; for groups yielding [a] and
        /// [b, c] the result is a, b, c.
        /// </summary>
        internal sealed class FieldGroupAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<FieldGroup, IEnumerable<NameResolutionResult>>, Folded<FieldGroup, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldGroupAppender Instance = new FieldGroupAppender();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FieldGroup, IEnumerable<NameResolutionResult>> fg1acc, Folded<FieldGroup, IEnumerable<NameResolutionResult>> fg2acc)
            {
                return fg1acc.Result.Concat(fg2acc.Result);
            }
        }

        /// <summary>
        /// Unlike the plain folders, this returns a function of positions instead of a finished
        /// result, so the join waits until positions are supplied.
        /// </summary>
        internal sealed class FieldAccessBuilder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            internal static readonly FieldAccessBuilder Instance = new FieldAccessBuilder();

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc)
            {
                // Each call allocates a new closure that receives this builder as owner along with
                // every argument.
                return new FieldAccessClosure(this, ctx, no, id, fieldsacc, pacc);
            }
        }

        /// <summary>
        /// Closure produced by FieldAccessBuilder; its output depends only on the two accumulators
        /// it captured.
        /// </summary>
        internal sealed class FieldAccessClosure : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            public FieldAccessBuilder Owner;
            public NodePath ctx;
            public FSharpOption<int> no;
            public Identifier id;
            public Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc;
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;

            internal FieldAccessClosure(FieldAccessBuilder owner, NodePath ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Builds a fresh lazy concatenation on each call from the current Result of fieldsacc
            /// and pacc, field list results first.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return fieldsacc.Result.Concat(pacc.Result);
            }
        }

        /// <summary>
        /// Like FieldAccessBuilder, this returns a closure over positions, and here it also
        /// captures the folded identifier and the modification node.
        /// </summary>
        internal sealed class FieldGroupModificationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, FieldGroupModification, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            internal static readonly FieldGroupModificationFolder Instance = new FieldGroupModificationFolder();

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc)
            {
                // A new closure is allocated per call, carrying this folder as owner.
                return new ModificationAccessClosure(this, ctx, aidacc, fgm, fieldsacc, pacc);
            }
        }

        /// <summary>
        /// Deferred result for a field group modification, evaluated when positions are passed in.
        /// </summary>
        internal sealed class ModificationAccessClosure : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            public FieldGroupModificationFolder Owner;
            public NodePath ctx;
            public Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc;
            public FieldGroupModification fgm;
            public Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc;
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;

            internal ModificationAccessClosure(FieldGroupModificationFolder owner, NodePath ctx, Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.aidacc = aidacc;
                this.fgm = fgm;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Order is identifier results, then field list results, then property results; for
            /// identifier results [a], fields [b, c] and properties [d] the sequence is a, b, c, d.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return aidacc.Result.Concat(fieldsacc.Result).Concat(pacc.Result);
            }
        }

        /// <summary>
        /// Passes a field group's results through unchanged.
        /// </summary>
        internal sealed class FieldGroupResult : OptimizedClosures.FSharpFunc<NodePath, Folded<FieldGroup, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldGroupResult Instance = new FieldGroupResult();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FieldGroup, IEnumerable<NameResolutionResult>> fgacc, ImmutableArray<Position> p)
            {
                return fgacc.Result;
            }
        }

        /// <summary>
        /// Passes a query element's results through unchanged.
        /// </summary>
        internal sealed class QueryElementFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<QueryElement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly QueryElementFolder Instance = new QueryElementFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<QueryElement, IEnumerable<NameResolutionResult>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
        }

        /// <summary>
        /// Behaves like ConstantResultClosure: returns its stored sequence for any node path,
        /// whatever that sequence contains.
        /// </summary>
        internal sealed class EmptyQueryResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
        {
            public IEnumerable<NameResolutionResult> initial;

            /// <summary>
            /// The sequence passed here is the one handed back on every later Invoke.
            /// </summary>
            internal EmptyQueryResult(IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Appends the second query element's results after the first's, keeping argument order.
        /// </summary>
        internal sealed class QueryElementAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<QueryElement, IEnumerable<NameResolutionResult>>, Folded<QueryElement, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly QueryElementAppender Instance = new QueryElementAppender();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<QueryElement, IEnumerable<NameResolutionResult>> e1acc, Folded<QueryElement, IEnumerable<NameResolutionResult>> e2acc)
            {
                return e1acc.Result.Concat(e2acc.Result);
            }
        }

        /// <summary>
        /// Passes an abstract query element's results through unchanged.
        /// </summary>
        internal sealed class AbstractQueryElementSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<AbstractQueryElement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly AbstractQueryElementSelector Instance = new AbstractQueryElementSelector();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<AbstractQueryElement, IEnumerable<NameResolutionResult>> aqeacc, ImmutableArray<Position> p)
            {
                return aqeacc.Result;
            }
        }

        /// <summary>
        /// Returns a function of positions rather than a result, so the caller decides when the
        /// query element and property results are joined.
        /// </summary>
        internal sealed class ObjectReferenceAppender : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<QueryElement, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            internal static readonly ObjectReferenceAppender Instance = new ObjectReferenceAppender();

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<NameResolutionResult>> qeacc, Folded<Property, IEnumerable<NameResolutionResult>> pracc)
            {
                // FromConverter wraps the lambda as an F# function; the lambda captures qeacc and
                // pracc and reads their Result each time it runs, with query element results
                // before property results.
                return FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>.FromConverter(p => qeacc.Result.Concat(pracc.Result));
            }
        }

        /// <summary>
        /// For a field whose name is optional, yields the optional field's folded results followed
        /// by the property results.
        /// </summary>
        internal sealed class FieldOptionAppender : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly FieldOptionAppender Instance = new FieldOptionAppender();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier id, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>> fieldacc, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return fieldacc.Result.Concat(pracc.Result);
            }
        }

        /// <summary>
        /// Same join as FieldOptionAppender, but the field arrives as a plain identifier instead of
        /// an option.
        /// </summary>
        internal sealed class IdentifierFieldAppender : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly IdentifierFieldAppender Instance = new IdentifierFieldAppender();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier name, Folded<Identifier, IEnumerable<NameResolutionResult>> fieldacc, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return fieldacc.Result.Concat(pracc.Result);
            }
        }

        /// <summary>
        /// Passes an XML port node's folded results through unchanged.
        /// </summary>
        internal sealed class XmlPortNodeFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal static readonly XmlPortNodeFolder Instance = new XmlPortNodeFolder();

            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> nacc, ImmutableArray<Position> p)
            {
                return nacc.Result;
            }
        }
    }
}
