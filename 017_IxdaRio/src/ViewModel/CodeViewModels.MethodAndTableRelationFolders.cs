/*
 * Folds a parsed syntax tree into a lazy sequence of Container values, with one callback for each
 * kind of node: methods, property lists, table relations, conditions, calc formulas, field filters
 * and ordering. The callbacks receive Folded wrappers whose Result already holds the sequences
 * produced for child nodes. They join those sequences in source order with SeqModule.Append and
 * drop node data that yields no containers. Stateless callbacks are shared through static Instance
 * fields, while the string, filter-expression and calc-formula callbacks carry an initial sequence
 * given at construction. The method and calc-formula callbacks are curried: the first call
 * captures its arguments in a second closure that finishes the fold.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Containers = System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        internal sealed partial class PropertyIdFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Identifier, Containers>, ImmutableArray<Position>, Containers>
        {
            /// <summary>
            /// Only the identifier's folded containers pass through; the node path, property,
            /// identifier value and positions add nothing.
            /// </summary>
            public override Containers Invoke(NodePath ctx, Property node, Identifier s, Folded<Identifier, Containers> idacc, ImmutableArray<Position> p)
            {
                return idacc.Result;
            }

            /// <summary>
            /// A single shared instance is enough because the class holds no fields.
            /// </summary>
            internal static readonly PropertyIdFolder Instance = new PropertyIdFolder();
        }

        /// <summary>
        /// The optimized closure base takes at most five arguments, so this eight-argument callback
        /// takes the first five here and returns a MethodBodyFolder that accepts the remaining
        /// three.
        /// </summary>
        internal sealed class MethodFolder : OptimizedClosures.FSharpFunc<NodePath, Property, Folded<FSharpList<Annotation>, Containers>, Identifier, Folded<ParameterDeclaration, Containers>, FSharpFunc<Folded<FSharpOption<ReturnType>, Containers>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Containers>, FSharpFunc<ImmutableArray<Position>, Containers>>>>
        {
            internal MethodFolder()
            {
            }

            public override FSharpFunc<Folded<FSharpOption<ReturnType>, Containers>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Containers>, FSharpFunc<ImmutableArray<Position>, Containers>>> Invoke(NodePath ctx, Property node, Folded<FSharpList<Annotation>, Containers> annosacc, Identifier n, Folded<ParameterDeclaration, Containers> paramacc)
            {
                // Nothing is combined yet: a fresh closure captures these five arguments, and the
                // work happens when the return type, body and positions are supplied.
                return new MethodBodyFolder(this, ctx, node, annosacc, n, paramacc);
            }

            internal static readonly MethodFolder Instance = new MethodFolder();
        }

        internal sealed class MethodBodyFolder : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Containers>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Containers>, ImmutableArray<Position>, Containers>
        {
            /// <summary>
            /// These fields keep the first-stage arguments alive for the second stage, although
            /// Invoke reads only annosacc and paramacc.
            /// </summary>
            internal readonly MethodFolder parent;
            internal readonly NodePath ctx;
            internal readonly Property node;
            internal readonly Folded<FSharpList<Annotation>, Containers> annosacc;
            internal readonly Identifier n;
            internal readonly Folded<ParameterDeclaration, Containers> paramacc;

            internal MethodBodyFolder(MethodFolder parent, NodePath ctx, Property node, Folded<FSharpList<Annotation>, Containers> annosacc, Identifier n, Folded<ParameterDeclaration, Containers> paramacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.node = node;
                this.annosacc = annosacc;
                this.n = n;
                this.paramacc = paramacc;
            }

            public override Containers Invoke(Folded<FSharpOption<ReturnType>, Containers> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Containers> pbacc, ImmutableArray<Position> p)
            {
                // The return-type fold is ignored, and the order is annotations, then parameters,
                // then body. For example, annotations yielding [A], parameters [B, C] and body [D]
                // give A, B, C, D. Append is lazy, so the inner sequences are enumerated only when
                // the result is.
                return SeqModule.Append(SeqModule.Append(annosacc.Result, paramacc.Result), pbacc.Result);
            }
        }

        internal sealed class PropertyListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, Containers>, ImmutableArray<Position>, Containers>
        {
            internal PropertyListFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<Property, Containers> pacc, ImmutableArray<Position> p)
            {
                // The property fold result is returned unchanged, and the positions are not used.
                return pacc.Result;
            }

            internal static readonly PropertyListFolder Instance = new PropertyListFolder();
        }

        internal sealed class TableRelationListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<TableRelation, Containers>, Folded<FSharpList<TableRelation>, Containers>, Containers>
        {
            internal TableRelationListFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<TableRelation, Containers> tracc, Folded<FSharpList<TableRelation>, Containers> trsacc)
            {
                // The current relation's containers come before those of the remaining list, so
                // nesting these calls down a list keeps the relations in source order.
                return SeqModule.Append(tracc.Result, trsacc.Result);
            }

            internal static readonly TableRelationListFolder Instance = new TableRelationListFolder();
        }

        internal sealed class TableRelationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Condition>, Containers>, Identifier, Folded<FSharpOption<Identifier>, Containers>, Folded<FSharpList<Condition>, Containers>, Containers>
        {
            internal TableRelationFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<FSharpList<Condition>, Containers> cacc, Identifier table, Folded<FSharpOption<Identifier>, Containers> fieldacc, Folded<FSharpList<Condition>, Containers> facc)
            {
                // The table identifier is not folded and contributes nothing. The result is cacc,
                // then fieldacc, then facc, so with [X], [], [Y] the result is X, Y.
                return SeqModule.Append(SeqModule.Append(cacc.Result, fieldacc.Result), facc.Result);
            }

            internal static readonly TableRelationFolder Instance = new TableRelationFolder();
        }

        internal sealed class ConditionListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Condition, Containers>, Folded<FSharpList<Condition>, Containers>, Containers>
        {
            internal ConditionListFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<Condition, Containers> cacc, Folded<FSharpList<Condition>, Containers> csacc)
            {
                // The containers of the current condition come before those of the rest of the
                // list, which keeps the source order.
                return SeqModule.Append(cacc.Result, csacc.Result);
            }

            internal static readonly ConditionListFolder Instance = new ConditionListFolder();
        }

        internal sealed class ConditionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, Containers>, Folded<ConditionExpression, Containers>, Containers>
        {
            internal ConditionFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<Identifier, Containers> facc, Folded<ConditionExpression, Containers> vacc)
            {
                // The field identifier's containers come before those of the value expression.
                return SeqModule.Append(facc.Result, vacc.Result);
            }

            internal static readonly ConditionFolder Instance = new ConditionFolder();
        }

        internal sealed class StringFolder : OptimizedClosures.FSharpFunc<NodePath, string, Containers>
        {
            /// <summary>
            /// This is the sequence returned for every string leaf handled by this instance.
            /// </summary>
            internal readonly Containers initial;

            internal StringFolder(Containers initial)
            {
                this.initial = initial;
            }

            public override Containers Invoke(NodePath ctx, string str)
            {
                // The string's content is ignored, so every string leaf yields the same initial
                // sequence, and an empty initial means strings contribute no containers.
                return initial;
            }
        }

        internal sealed class FilterExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, FilterExpression, Containers>
        {
            internal readonly Containers initial;

            internal FilterExpressionFolder(Containers initial)
            {
                this.initial = initial;
            }

            public override Containers Invoke(NodePath ctx, FilterExpression fe)
            {
                // The filter expression is not inspected, and every such node yields the
                // construction-time initial sequence.
                return initial;
            }
        }

        internal sealed class FieldFilterFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, Containers>, FSharpOption<FieldFilterExpressionExtra>, Containers>
        {
            internal FieldFilterFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<Identifier, Containers> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                // The optional extra part is ignored, so only the field identifier's containers
                // are produced.
                return fieldacc.Result;
            }

            internal static readonly FieldFilterFolder Instance = new FieldFilterFolder();
        }

        internal sealed class FieldPairFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, Containers>, Folded<Identifier, Containers>, Containers>
        {
            internal FieldPairFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<Identifier, Containers> diacc, Folded<Identifier, Containers> fieldacc)
            {
                // The result is diacc's containers followed by fieldacc's.
                return SeqModule.Append(diacc.Result, fieldacc.Result);
            }

            internal static readonly FieldPairFolder Instance = new FieldPairFolder();
        }

        internal sealed class CalcFormulaFolder : OptimizedClosures.FSharpFunc<NodePath, CalcMethod, bool, Identifier, FSharpOption<Folded<Identifier, Containers>>, FSharpFunc<Folded<FSharpList<Condition>, Containers>, Containers>>
        {
            /// <summary>
            /// This sequence is placed ahead of the field and condition containers of every calc
            /// formula folded through this instance.
            /// </summary>
            internal readonly Containers initial;

            internal CalcFormulaFolder(Containers initial)
            {
                this.initial = initial;
            }

            public override FSharpFunc<Folded<FSharpList<Condition>, Containers>, Containers> Invoke(NodePath ctx, CalcMethod cm, bool neg, Identifier table, FSharpOption<Folded<Identifier, Containers>> fieldacc)
            {
                // The first five arguments are captured in a closure that finishes the fold once
                // the condition list's result arrives.
                return new CalcFormulaConditionsFolder(initial, this, ctx, cm, neg, table, fieldacc);
            }
        }

        internal sealed class CalcFormulaConditionsFolder : FSharpFunc<Folded<FSharpList<Condition>, Containers>, Containers>
        {
            internal readonly Containers initial;
            /// <summary>
            /// Invoke reads parent.initial rather than its own initial field, and both hold the
            /// same sequence because CalcFormulaFolder passes its own initial into both.
            /// </summary>
            internal readonly CalcFormulaFolder parent;
            internal readonly NodePath ctx;
            internal readonly CalcMethod cm;
            internal readonly bool neg;
            internal readonly Identifier table;
            internal readonly FSharpOption<Folded<Identifier, Containers>> fieldacc;

            internal CalcFormulaConditionsFolder(Containers initial, CalcFormulaFolder parent, NodePath ctx, CalcMethod cm, bool neg, Identifier table, FSharpOption<Folded<Identifier, Containers>> fieldacc)
            {
                this.initial = initial;
                this.parent = parent;
                this.ctx = ctx;
                this.cm = cm;
                this.neg = neg;
                this.table = table;
                this.fieldacc = fieldacc;
            }

            public override Containers Invoke(Folded<FSharpList<Condition>, Containers> conditionsacc)
            {
                // F# represents None as null, so a null fieldacc means the formula has no field
                // part and only the initial sequence is kept.
                Containers fields = fieldacc == null
                    ? parent.initial
                    : SeqModule.Append(parent.initial, fieldacc.Value.Result);
                // The method, negation flag and table do not affect the output. For example,
                // initial [I], field [F] and conditions [C1, C2] give I, F, C1, C2, and without a
                // field they give I, C1, C2.
                return SeqModule.Append(fields, conditionsacc.Result);
            }
        }

        internal sealed class OrderByListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<OrderByExpression, Containers>, Folded<FSharpList<OrderByExpression>, Containers>, Containers>
        {
            internal OrderByListFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, Folded<OrderByExpression, Containers> cacc, Folded<FSharpList<OrderByExpression>, Containers> csacc)
            {
                // The current ordering expression's containers come before those of the remaining
                // list.
                return SeqModule.Append(cacc.Result, csacc.Result);
            }

            internal static readonly OrderByListFolder Instance = new OrderByListFolder();
        }

        internal sealed class OrderByFolder : OptimizedClosures.FSharpFunc<NodePath, SortDirection, Folded<FSharpList<Identifier>, Containers>, Containers>
        {
            internal OrderByFolder()
            {
            }

            public override Containers Invoke(NodePath ctx, SortDirection sd, Folded<FSharpList<Identifier>, Containers> fieldsacc)
            {
                // The sort direction is ignored, so only the listed fields' containers are
                // returned.
                return fieldsacc.Result;
            }

            internal static readonly OrderByFolder Instance = new OrderByFolder();
        }

        internal sealed partial class SortingFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Identifier>, Containers>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, Containers>, Containers>
        {
            internal SortingFolder()
            {
            }
        }
    }
}
