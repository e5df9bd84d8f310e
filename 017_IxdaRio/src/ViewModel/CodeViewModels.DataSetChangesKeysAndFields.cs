/*
 * Supplies the fold callbacks that turn data set changes, keys, fields and field groups into flat
 * sequences of Container values, one F# function object per kind of node. A fold calls each
 * callback with a NodePath context and the already folded results of the node's children. Each
 * callback joins those children's Result sequences in argument order with Seq.append, which is
 * lazy, so nothing is enumerated until the final sequence is read. The Initial classes return a
 * sequence fixed at construction and act as the starting value for list folds. Stateless callbacks
 * are shared through static Instance fields, while the field and property combiners capture their
 * arguments in a closure that yields containers only once a position array is applied.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        internal sealed partial class PositionedDataSetChange : OptimizedClosures.FSharpFunc<NodePath,Positioning,Folded<Identifier,IEnumerable<Container>>,Folded<ReportDataItems,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// The identifier's containers come first, then the report data items' containers;
            /// identifier [a] and items [b, c] give [a, b, c]. The path and positioning do not
            /// change the output.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Positioning pos, Folded<Identifier,IEnumerable<Container>> idacc, Folded<ReportDataItems,IEnumerable<Container>> rdiacc)=>SeqModule.Append(idacc.Result,rdiacc.Result);

            /// <summary>
            /// The class has no fields, so this one object can serve every call.
            /// </summary>
            internal static readonly PositionedDataSetChange Instance = new PositionedDataSetChange();
        }

        /// <summary>
        /// Takes the same two children as IdentifierPropertyPositionAppend but without a position
        /// array.
        /// </summary>
        internal sealed class IdentifierPropertyAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<Identifier,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// Identifier containers precede property containers.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Identifier,IEnumerable<Container>> idacc,Folded<Property,IEnumerable<Container>> pacc)=>SeqModule.Append(idacc.Result,pacc.Result);

            internal static readonly IdentifierPropertyAppend Instance = new IdentifierPropertyAppend();
        }

        /// <summary>
        /// Starting value when a list of data set changes is folded.
        /// </summary>
        internal sealed class DataSetChangeInitial : FSharpFunc<NodePath,IEnumerable<Container>>
        {
            /// <summary>
            /// Public and writable, so reassigning it changes what later Invoke calls return.
            /// </summary>
            public IEnumerable<Container> initial;
            internal DataSetChangeInitial(IEnumerable<Container> initial){ this.initial = initial; }
            /// <summary>
            /// Returns the stored sequence object itself for every path.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx)=>initial;
        }

        internal sealed class DataSetChangeAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<DataSetChange,IEnumerable<Container>>,Folded<DataSetChange,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// Joins two folded neighbours, keeping their order: [x] and [y, z] give [x, y, z].
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<DataSetChange,IEnumerable<Container>> dsc1acc,Folded<DataSetChange,IEnumerable<Container>> dsc2acc)=>SeqModule.Append(dsc1acc.Result,dsc2acc.Result);

            internal static readonly DataSetChangeAppend Instance = new DataSetChangeAppend();
        }

        internal sealed class ConcreteDataSetChangeResult : OptimizedClosures.FSharpFunc<NodePath,Folded<ConcreteDataSetChange,IEnumerable<Container>>,System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// The result is only the concrete change's own containers; the position array does not
            /// enter into it.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<ConcreteDataSetChange,IEnumerable<Container>> cdscacc,System.Collections.Immutable.ImmutableArray<Position> pos)=>cdscacc.Result;

            internal static readonly ConcreteDataSetChangeResult Instance = new ConcreteDataSetChangeResult();
        }

        /// <summary>
        /// Starting value for key list folds, following the same pattern as DataSetChangeInitial.
        /// </summary>
        internal sealed class KeyInitial : FSharpFunc<NodePath,IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;
            internal KeyInitial(IEnumerable<Container> initial){ this.initial = initial; }
            public override IEnumerable<Container> Invoke(NodePath ctx)=>initial;
        }

        internal sealed class KeyAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<Key,IEnumerable<Container>>,Folded<Key,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// First key's containers, then the second's.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Key,IEnumerable<Container>> k1acc,Folded<Key,IEnumerable<Container>> k2acc)=>SeqModule.Append(k1acc.Result,k2acc.Result);

            internal static readonly KeyAppend Instance = new KeyAppend();
        }

        /// <summary>
        /// Holds the arguments given to FieldsPropertyCombiner until the position array is
        /// supplied.
        /// </summary>
        internal sealed class FieldsPropertyClosure : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// The combiner that created this closure.
            /// </summary>
            public FieldsPropertyCombiner combiner;
            public NodePath ctx;
            public bool e;
            public Identifier n;
            /// <summary>
            /// The folded field list, whose containers lead the output.
            /// </summary>
            public Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc;
            /// <summary>
            /// The folded property, whose containers follow the fields'.
            /// </summary>
            public Folded<Property,IEnumerable<Container>> pacc;

            internal FieldsPropertyClosure(FieldsPropertyCombiner combiner,NodePath ctx,bool e,Identifier n,Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc,Folded<Property,IEnumerable<Container>> pacc)
            {
                this.combiner = combiner;
                this.ctx = ctx;
                this.e = e;
                this.n = n;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override IEnumerable<Container> Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
            {
                // Fields [f1, f2] and property [p] give [f1, f2, p], whatever positions are
                // passed.
                return SeqModule.Append(fieldsacc.Result,pacc.Result);
            }
        }

        /// <summary>
        /// Curried in two stages: the five-argument Invoke returns a function of the position
        /// array, which the caller must apply to obtain the containers.
        /// </summary>
        internal sealed class FieldsPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath,bool,Identifier,Folded<FSharpList<Identifier>,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>>
        {
            /// <summary>
            /// A fresh closure per call, because each one carries its own captured arguments, while
            /// the combiner itself stays stateless and shareable.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>> Invoke(NodePath ctx,bool e,Identifier n,Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc,Folded<Property,IEnumerable<Container>> pacc){ return new FieldsPropertyClosure(this,ctx,e,n,fieldsacc,pacc); }

            internal static readonly FieldsPropertyCombiner Instance = new FieldsPropertyCombiner();
        }

        internal sealed class KeyResult : OptimizedClosures.FSharpFunc<NodePath,Folded<Key,IEnumerable<Container>>,System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// The result is the folded key's containers as they stand, independent of path and
            /// positions.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Key,IEnumerable<Container>> kacc,System.Collections.Immutable.ImmutableArray<Position> p)=>kacc.Result;

            internal static readonly KeyResult Instance = new KeyResult();
        }

        internal sealed class FieldAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<Field,IEnumerable<Container>>,Folded<Field,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// First field's containers, then the second's.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Field,IEnumerable<Container>> f1acc,Folded<Field,IEnumerable<Container>> f2acc)=>SeqModule.Append(f1acc.Result,f2acc.Result);

            internal static readonly FieldAppend Instance = new FieldAppend();
        }

        /// <summary>
        /// The header tuple of an int, a flag, an identifier and a type definition is accepted but
        /// does not shape the result.
        /// </summary>
        internal sealed class TypeDefinitionPropertyAppend : OptimizedClosures.FSharpFunc<NodePath,Tuple<int, bool, Identifier, TypeDefinition>,Folded<TypeDefinition,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// Type definition containers come before property containers.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Tuple<int, bool, Identifier, TypeDefinition> fh,Folded<TypeDefinition,IEnumerable<Container>> tdacc,Folded<Property,IEnumerable<Container>> pacc, System.Collections.Immutable.ImmutableArray<Position> p)=>SeqModule.Append(tdacc.Result,pacc.Result);

            internal static readonly TypeDefinitionPropertyAppend Instance = new TypeDefinitionPropertyAppend();
        }

        internal sealed class IdentifierPropertyPositionAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<Identifier,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// Same output as IdentifierPropertyAppend. The extra position array does not alter it.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Identifier,IEnumerable<Container>> idacc,Folded<Property,IEnumerable<Container>> pacc,System.Collections.Immutable.ImmutableArray<Position> p)=>SeqModule.Append(idacc.Result,pacc.Result);

            internal static readonly IdentifierPropertyPositionAppend Instance = new IdentifierPropertyPositionAppend();
        }

        internal sealed class FieldResult : OptimizedClosures.FSharpFunc<NodePath,Folded<Field,IEnumerable<Container>>,System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// The result is the folded field's containers unchanged.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<Field,IEnumerable<Container>> facc,System.Collections.Immutable.ImmutableArray<Position> p)=>facc.Result;

            internal static readonly FieldResult Instance = new FieldResult();
        }

        /// <summary>
        /// Starting value for field group list folds. The same sequence is returned for every path.
        /// </summary>
        internal sealed class FieldGroupInitial : FSharpFunc<NodePath,IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;
            internal FieldGroupInitial(IEnumerable<Container> initial){ this.initial = initial; }
            public override IEnumerable<Container> Invoke(NodePath ctx)=>initial;
        }

        internal sealed class FieldGroupAppend : OptimizedClosures.FSharpFunc<NodePath,Folded<FieldGroup,IEnumerable<Container>>,Folded<FieldGroup,IEnumerable<Container>>,IEnumerable<Container>>
        {
            /// <summary>
            /// First group's containers, then the second's, so list order is preserved.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx,Folded<FieldGroup,IEnumerable<Container>> fg1acc,Folded<FieldGroup,IEnumerable<Container>> fg2acc)=>SeqModule.Append(fg1acc.Result,fg2acc.Result);

            internal static readonly FieldGroupAppend Instance = new FieldGroupAppend();
        }

        /// <summary>
        /// Same shape as FieldsPropertyClosure, but it captures an optional number and an
        /// identifier in place of a flag and a name.
        /// </summary>
        internal sealed class NumberedFieldsPropertyClosure : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            public NumberedFieldsPropertyCombiner combiner;
            public NodePath ctx;

            /// <summary>
            /// May be None when the node carries no number. The output is the same either way.
            /// </summary>
            public FSharpOption<int> no;

            public Identifier id;
            public Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc;
            public Folded<Property,IEnumerable<Container>> pacc;

            internal NumberedFieldsPropertyClosure(NumberedFieldsPropertyCombiner combiner,NodePath ctx,FSharpOption<int> no,Identifier id,Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc,Folded<Property,IEnumerable<Container>> pacc)
            {
                this.combiner = combiner;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override IEnumerable<Container> Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
            {
                // Fields then property; fields [f1] and property [p1, p2] give [f1, p1, p2].
                return SeqModule.Append(fieldsacc.Result,pacc.Result);
            }
        }

        internal sealed class NumberedFieldsPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath,FSharpOption<int>,Identifier,Folded<FSharpList<Identifier>,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>>
        {
            /// <summary>
            /// Like FieldsPropertyCombiner, this defers the work: the caller receives a closure and
            /// must apply it to a position array.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>> Invoke(NodePath ctx,FSharpOption<int> no,Identifier id,Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc,Folded<Property,IEnumerable<Container>> pacc){ return new NumberedFieldsPropertyClosure(this,ctx,no,id,fieldsacc,pacc); }

            internal static readonly NumberedFieldsPropertyCombiner Instance = new NumberedFieldsPropertyCombiner();
        }

        internal sealed partial class FieldGroupModificationClosure : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>
        {
            /// <summary>
            /// The combiner that produced this closure.
            /// </summary>
            public FieldGroupModificationCombiner parent;
            public NodePath ctx;
            /// <summary>
            /// Folded identifier passed as the combiner's first child.
            /// </summary>
            public Folded<Identifier,IEnumerable<Container>> aidacc;
            /// <summary>
            /// The raw modification node, kept unfolded as the combiner received it.
            /// </summary>
            public FieldGroupModification fgm;
            /// <summary>
            /// Folded field list of the modification.
            /// </summary>
            public Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc;
            /// <summary>
            /// Folded property of the modification.
            /// </summary>
            public Folded<Property,IEnumerable<Container>> pacc;
        }

        internal sealed class FieldGroupModificationCombiner : OptimizedClosures.FSharpFunc<NodePath,Folded<Identifier,IEnumerable<Container>>,FieldGroupModification,Folded<FSharpList<Identifier>,IEnumerable<Container>>,Folded<Property,IEnumerable<Container>>,FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>>>
        {
            /// <summary>
            /// Captures all five arguments plus itself in a new closure, so the result is only
            /// computed once that closure is applied to a position array.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>,IEnumerable<Container>> Invoke(NodePath ctx,Folded<Identifier,IEnumerable<Container>> aidacc,FieldGroupModification fgm,Folded<FSharpList<Identifier>,IEnumerable<Container>> fieldsacc,Folded<Property,IEnumerable<Container>> pacc){ return new FieldGroupModificationClosure(this,ctx,aidacc,fgm,fieldsacc,pacc); }

            /// <summary>
            /// Shared instance, which is possible because the combiner keeps no state between
            /// calls.
            /// </summary>
            internal static readonly FieldGroupModificationCombiner Instance = new FieldGroupModificationCombiner();
        }

    }
}
