/*
 * Supplies the callbacks that a fold over report labels, data set changes, keys, fields and field
 * groups uses to gather PositionalNode sequences. Each callback is an F# function object. Seed
 * callbacks return a sequence fixed when they are built. Append callbacks join the folded results
 * of two children with Seq.append. Result callbacks hand one child's result on unchanged.
 * Identifiers, strings, attributes, positioning and position arrays are accepted to match the
 * fold's signatures but are not read, except by FieldGroupFold, which passes them on to
 * FieldGroupStepApplied. Stateless callbacks are shared through a static Instance, while seeded
 * ones are built with their initial value.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Nodes = System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        internal sealed partial class ReportLabelsInitial : FSharpFunc<NodePath, Nodes>
        {
            /// <summary>
            /// Ignores the path and returns initial, so every call gives back the same seed
            /// sequence whatever the path.
            /// </summary>
            public override Nodes Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded report label children. Deriving from OptimizedClosures.FSharpFunc lets
        /// F# callers pass all three arguments in one Invoke call, so no partially applied closures
        /// are built in between.
        /// </summary>
        internal sealed class ReportLabelsAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ReportLabel, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.ReportLabel, Nodes>, Nodes>
        {
            internal ReportLabelsAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ReportLabel, Nodes> rl1acc, Vallavan.Folder.Folded<Vallavan.Syntax.ReportLabel, Nodes> rl2acc)
            {
                // Seq.append is lazy, so nothing is enumerated here, and the first child's nodes
                // come before the second's. For example, results [a, b] and [c] give a, b, c. An
                // empty side adds nothing, and duplicates are kept.
                return SeqModule.Append(rl1acc.Result, rl2acc.Result);
            }

            /// <summary>
            /// Holds no state, so this one shared instance serves every call.
            /// </summary>
            internal static readonly ReportLabelsAppend Instance = new ReportLabelsAppend();
        }

        /// <summary>
        /// Leaf callback for a single report label. It gives no nodes of its own and returns only
        /// the seed it was built with.
        /// </summary>
        internal sealed class ReportLabelInitial : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Syntax.Identifier, string, FSharpOption<Vallavan.Syntax.LabelAttributes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            /// <summary>
            /// Seed sequence set by the constructor. It is public and writable, so assigning it
            /// changes what later Invoke calls return.
            /// </summary>
            public Nodes initial;

            internal ReportLabelInitial(Nodes initial)
            {
                this.initial = initial;
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Syntax.Identifier lid, string str, FSharpOption<Vallavan.Syntax.LabelAttributes> attributesOpt, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The identifier, string, optional attributes and positions are all ignored, and
                // only the seed comes back.
                return initial;
            }
        }

        /// <summary>
        /// Leaf callback for a label list. Like ReportLabelInitial, it returns its seed whatever it
        /// is given.
        /// </summary>
        internal sealed class LabelListInitial : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.IdentifierEqualsString>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            public Nodes initial;

            internal LabelListInitial(Nodes initial)
            {
                this.initial = initial;
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Syntax.Identifier lid, FSharpList<Vallavan.Syntax.IdentifierEqualsString> idss, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The identifier and the list of identifier/string pairs are not looked at, so the
                // list's length has no effect on the result.
                return initial;
            }
        }

        /// <summary>
        /// Joins the nodes folded from an identifier with those folded from report columns, and the
        /// identifier's nodes come first.
        /// </summary>
        internal sealed class ReportColumnAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.ReportColumns, Nodes>, Nodes>
        {
            internal ReportColumnAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes> idacc, Vallavan.Folder.Folded<Vallavan.Syntax.ReportColumns, Nodes> rcacc)
            {
                return SeqModule.Append(idacc.Result, rcacc.Result);
            }

            internal static readonly ReportColumnAppend Instance = new ReportColumnAppend();
        }

        /// <summary>
        /// Joins an identifier's nodes with the nodes of the nested data items, with the
        /// identifier's nodes first.
        /// </summary>
        internal sealed class ReportDataItemAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Syntax.Positioning, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.ReportDataItems, Nodes>, Nodes>
        {
            internal ReportDataItemAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Syntax.Positioning pos, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes> idacc, Vallavan.Folder.Folded<Vallavan.Syntax.ReportDataItems, Nodes> rdiacc)
            {
                // The Positioning argument is ignored, so two data items that differ only in
                // positioning give the same sequence.
                return SeqModule.Append(idacc.Result, rdiacc.Result);
            }

            internal static readonly ReportDataItemAppend Instance = new ReportDataItemAppend();
        }

        /// <summary>
        /// Puts identifier nodes before property nodes. It is the same join as
        /// IdentifierPropertyPositionAppend, but without a position argument.
        /// </summary>
        internal sealed class IdentifierPropertyAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes>, Nodes>
        {
            internal IdentifierPropertyAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes> idacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc)
            {
                return SeqModule.Append(idacc.Result, pacc.Result);
            }

            internal static readonly IdentifierPropertyAppend Instance = new IdentifierPropertyAppend();
        }

        /// <summary>
        /// Seed for data set change collections. It carries its own initial field, set once in the
        /// constructor.
        /// </summary>
        internal sealed class DataSetChangesInitial : FSharpFunc<NodePath, Nodes>
        {
            public Nodes initial;

            internal DataSetChangesInitial(Nodes initial)
            {
                this.initial = initial;
            }

            public override Nodes Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins the results of two data set change children, with the first child's nodes first.
        /// </summary>
        internal sealed class DataSetChangesAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChange, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChange, Nodes>, Nodes>
        {
            internal DataSetChangesAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChange, Nodes> dsc1acc, Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChange, Nodes> dsc2acc)
            {
                return SeqModule.Append(dsc1acc.Result, dsc2acc.Result);
            }

            internal static readonly DataSetChangesAppend Instance = new DataSetChangesAppend();
        }

        /// <summary>
        /// Passes a concrete data set change's folded nodes through. The position array adds
        /// nothing.
        /// </summary>
        internal sealed class ConcreteDataSetChangeResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, Nodes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            internal ConcreteDataSetChangeResult()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, Nodes> cdscacc, ImmutableArray<Vallavan.Syntax.Position> pos)
            {
                // Returns the child's sequence itself, not a copy, so whatever enumerates the
                // result sees exactly that sequence.
                return cdscacc.Result;
            }

            internal static readonly ConcreteDataSetChangeResult Instance = new ConcreteDataSetChangeResult();
        }

        /// <summary>
        /// Seed for key collections, returned unchanged for any path.
        /// </summary>
        internal sealed class KeysInitial : FSharpFunc<NodePath, Nodes>
        {
            public Nodes initial;

            internal KeysInitial(Nodes initial)
            {
                this.initial = initial;
            }

            public override Nodes Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded keys in order, with k1acc's nodes first.
        /// </summary>
        internal sealed class KeysAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes>, Nodes>
        {
            internal KeysAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes> k1acc, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes> k2acc)
            {
                return SeqModule.Append(k1acc.Result, k2acc.Result);
            }

            internal static readonly KeysAppend Instance = new KeysAppend();
        }

        /// <summary>
        /// Curried fold for one key. It first takes five arguments and returns a function that
        /// still waits for the positions, so the fold calls it twice: once with the key parts and
        /// once with the position array.
        /// </summary>
        internal sealed class KeyFold : OptimizedClosures.FSharpFunc<NodePath, bool, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Nodes>>
        {
            internal KeyFold()
            {
            }

            public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Nodes> Invoke(NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc)
            {
                // Captures the arguments in a KeyFoldAtPosition. No sequence is built until that
                // function is called with positions.
                return new KeyFoldAtPosition(this, ctx, e, n, fieldsacc, pacc);
            }

            internal static readonly KeyFold Instance = new KeyFold();
        }

        /// <summary>
        /// Closure produced by KeyFold.Invoke. It keeps the key's arguments until the position
        /// array arrives.
        /// </summary>
        internal sealed class KeyFoldAtPosition : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            /// <summary>
            /// State copied from KeyFold.Invoke at construction and not changed by this class
            /// afterwards.
            /// </summary>
            public KeyFold parent;
            public NodePath ctx;
            public bool e;
            public Vallavan.Syntax.Identifier n;
            public Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes> fieldsacc;
            public Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc;

            internal KeyFoldAtPosition(KeyFold parent, NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.e = e;
                this.n = n;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override Nodes Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Puts the key's field list nodes before its property nodes. The position array p
                // is ignored, so the same captured state gives the same result for any positions.
                return SeqModule.Append(fieldsacc.Result, pacc.Result);
            }
        }

        /// <summary>
        /// Passes the folded key's nodes through and ignores the position array.
        /// </summary>
        internal sealed class KeysResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            internal KeysResult()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Key, Nodes> kacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return kacc.Result;
            }

            internal static readonly KeysResult Instance = new KeysResult();
        }

        /// <summary>
        /// Joins two folded fields, with f1acc's nodes first.
        /// </summary>
        internal sealed class FieldsAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes>, Nodes>
        {
            internal FieldsAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes> f1acc, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes> f2acc)
            {
                return SeqModule.Append(f1acc.Result, f2acc.Result);
            }

            internal static readonly FieldsAppend Instance = new FieldsAppend();
        }

        /// <summary>
        /// Fold for one field. The header tuple of int, bool, identifier and type definition is
        /// taken but not read, so only the folded type definition and property results make up the
        /// output.
        /// </summary>
        internal sealed class FieldFold : OptimizedClosures.FSharpFunc<NodePath, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition>, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            internal FieldFold()
            {
            }

            public override Nodes Invoke(NodePath ctx, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition> fh, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, Nodes> tdacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Type definition nodes come before property nodes. For example, [t] and [p1, p2]
                // give t, p1, p2.
                return SeqModule.Append(tdacc.Result, pacc.Result);
            }

            internal static readonly FieldFold Instance = new FieldFold();
        }

        /// <summary>
        /// The same join as IdentifierPropertyAppend, but taking a trailing position array, which
        /// is ignored. Both give identifier nodes first, then property nodes.
        /// </summary>
        internal sealed class IdentifierPropertyPositionAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            internal IdentifierPropertyPositionAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, Nodes> idacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return SeqModule.Append(idacc.Result, pacc.Result);
            }

            internal static readonly IdentifierPropertyPositionAppend Instance = new IdentifierPropertyPositionAppend();
        }

        /// <summary>
        /// Passes the folded field's nodes through. The position array is ignored.
        /// </summary>
        internal sealed class FieldsResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes>, ImmutableArray<Vallavan.Syntax.Position>, Nodes>
        {
            internal FieldsResult()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Field, Nodes> facc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return facc.Result;
            }

            internal static readonly FieldsResult Instance = new FieldsResult();
        }

        /// <summary>
        /// Seed for field group collections, returned as stored for any path.
        /// </summary>
        internal sealed class FieldGroupsInitial : FSharpFunc<NodePath, Nodes>
        {
            public Nodes initial;

            internal FieldGroupsInitial(Nodes initial)
            {
                this.initial = initial;
            }

            public override Nodes Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded field groups, with fg1acc's nodes first.
        /// </summary>
        internal sealed class FieldGroupsAppend : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.FieldGroup, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.FieldGroup, Nodes>, Nodes>
        {
            internal FieldGroupsAppend()
            {
            }

            public override Nodes Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.FieldGroup, Nodes> fg1acc, Vallavan.Folder.Folded<Vallavan.Syntax.FieldGroup, Nodes> fg2acc)
            {
                return SeqModule.Append(fg1acc.Result, fg2acc.Result);
            }

            internal static readonly FieldGroupsAppend Instance = new FieldGroupsAppend();
        }

        /// <summary>
        /// Curried fold for one field group, shaped like KeyFold. It takes the optional number,
        /// identifier, folded field list and property, and then returns a function over the
        /// position array.
        /// </summary>
        internal sealed class FieldGroupFold : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<int>, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Nodes>>
        {
            internal FieldGroupFold()
            {
            }

            public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Nodes> Invoke(NodePath ctx, FSharpOption<int> no, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, Nodes> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, Nodes> pacc)
            {
                // Unlike KeyFold, it hands its arguments to FieldGroupStepApplied together with
                // FieldGroupStep.dcf instead of a parent reference. That type decides what comes
                // back once positions are supplied.
                return new PositionalNodeFolders.FieldGroupStepApplied(PositionalNodeFolders.FieldGroupStep.dcf, ctx, no, id, fieldsacc, pacc);
            }

            internal static readonly FieldGroupFold Instance = new FieldGroupFold();
        }
    }
}
