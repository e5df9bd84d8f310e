/*
 * Supplies the case functions for a fold that turns syntax nodes (type definitions, option values,
 * annotations, permissions and properties) into a sequence of r. Each class is an F#
 * multi-argument closure whose Invoke takes every argument at once, with a leading Unit context
 * that none of them reads for its result. The cases have three shapes. Selectors hand back the
 * ResultValue already computed for one child. Appenders join two children's results with
 * Seq.append. Constants ignore their inputs and return a sequence captured at construction.
 * Stateless cases are shared through a static Instance per r, while constants must be built with
 * the sequence they return.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;

using static Microsoft.FSharp.Core.Operators;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Case for a type definition that carries a list of optional identifiers: the result is just
    /// the folded result of that list, so the definition itself and its positions add nothing of
    /// their own.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeValuesSelector<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal TypeValuesSelector()
        {
        }
        /// <summary>
        /// The Unit context and the definition are in the signature only; returning ResultValue
        /// directly means no new sequence is built for this node.
        /// </summary>
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>> valuesacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return valuesacc.ResultValue;
        }
        /// <summary>
        /// One shared instance per r is enough because the class holds no fields; each closed
        /// generic type gets its own instance.
        /// </summary>
        internal static readonly TypeValuesSelector<r> Instance = new TypeValuesSelector<r>();
    }

    /// <summary>
    /// Leaf case for an option value: whatever the node holds, Invoke returns the sequence given to
    /// the constructor, so an empty initial makes option values contribute nothing.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionValueConstant2<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.OptionValue, IEnumerable<r>>
    {
        /// <summary>
        /// Public and mutable, and read on every call, so reassigning it changes what later calls
        /// return; the same holds for the initial field of each constant class below.
        /// </summary>
        public IEnumerable<r> initial;
        /// <summary>
        /// Stores the reference as given, with no check, so a null passed here is what Invoke later
        /// returns.
        /// </summary>
        internal OptionValueConstant2(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.OptionValue ov)
        {
            return initial;
        }
    }

    /// <summary>
    /// Joins the result for one optional identifier with the result for a list of them, the single
    /// element's items first: with [a] and [b, c] Invoke yields a, b, c.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendIdentifierLists<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>>, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>>, IEnumerable<r>>
    {
        internal AppendIdentifierLists()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>> idacc, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>> idsacc)
        {
            // Seq.append builds a lazy sequence, so neither input is enumerated here; enumeration
            // happens when the final result is walked, and a long chain of these nests appends one
            // inside another.
            return Microsoft.FSharp.Collections.SeqModule.Append(idacc.ResultValue, idsacc.ResultValue);
        }
        internal static readonly AppendIdentifierLists<r> Instance = new AppendIdentifierLists<r>();
    }

    /// <summary>
    /// Case for a type definition with a list of int dimensions: the dimensions and positions are
    /// dropped and only the folded result of the inner type definition is passed on.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDimensionsSelector<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, FSharpList<int>, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal TypeDimensionsSelector()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td, FSharpList<int> dimensions, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>> tdacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return tdacc.ResultValue;
        }
        internal static readonly TypeDimensionsSelector<r> Instance = new TypeDimensionsSelector<r>();
    }

    /// <summary>
    /// Case for a type definition built from two inner type definitions; their results are
    /// concatenated with the first accumulator's items before the second's, so swapping the
    /// arguments changes the output order.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendTypeKeyValues<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>>, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal AppendTypeKeyValues()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>> keyacc, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>> valueacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(keyacc.ResultValue, valueacc.ResultValue);
        }
        internal static readonly AppendTypeKeyValues<r> Instance = new AppendTypeKeyValues<r>();
    }

    /// <summary>
    /// Case for a type definition wrapping one inner definition; it forwards that inner result
    /// unchanged, so an empty inner result stays empty.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeEnumerableSelector<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal TypeEnumerableSelector()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td, Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<r>> eacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return eacc.ResultValue;
        }
        internal static readonly TypeEnumerableSelector<r> Instance = new TypeEnumerableSelector<r>();
    }

    /// <summary>
    /// Leaf case for a type definition with no folded children, returning the captured sequence
    /// regardless of which definition is passed.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeEnumerableConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal TypeEnumerableConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td)
        {
            return initial;
        }
    }

    /// <summary>
    /// Case pairing an identifier with an expression: the identifier and positions are ignored and
    /// the expression's folded result is returned as is.
    /// </summary>
    [System.Serializable]
    internal sealed class ExpressionValuesSelector<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal ExpressionValuesSelector()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Expression, IEnumerable<r>> eacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return eacc.ResultValue;
        }
        internal static readonly ExpressionValuesSelector<r> Instance = new ExpressionValuesSelector<r>();
    }

    /// <summary>
    /// Case for an annotation followed by a list of annotations; the single annotation's items come
    /// first, then the list's, so results follow list order from head to tail.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendAnnotations<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Annotation, IEnumerable<r>>, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<r>>, IEnumerable<r>>
    {
        internal AppendAnnotations()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Annotation, IEnumerable<r>> aacc, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<r>> asacc)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(aacc.ResultValue, asacc.ResultValue);
        }
        internal static readonly AppendAnnotations<r> Instance = new AppendAnnotations<r>();
    }

    /// <summary>
    /// Zero-argument case: calling it with Unit gives back the captured sequence. It derives
    /// directly from FSharpFunc rather than the multi-argument base because Unit is its only input.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantSeqThunk2<r> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal ConstantSeqThunk2(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Case for a node made of two permissions, concatenating the first permission's result with
    /// the second's; the position array is accepted to match the fold's signature and is not read.
    /// </summary>
    [System.Serializable]
    internal sealed class AppendPermissions<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Permission, IEnumerable<r>>, Folded<Vallavan.Syntax.Permission, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal AppendPermissions()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Permission, IEnumerable<r>> p1acc, Folded<Vallavan.Syntax.Permission, IEnumerable<r>> p2acc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(p1acc.ResultValue, p2acc.ResultValue);
        }
        internal static readonly AppendPermissions<r> Instance = new AppendPermissions<r>();
    }

    /// <summary>
    /// Leaf case for a property holding permission info; the property, the info and the positions
    /// are all ignored.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyPermissionConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.PermissionInfo, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyPermissionConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.PermissionInfo pi, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Same shape and behaviour as ConstantSeqThunk2, a Unit function returning its captured
    /// sequence, but a distinct type, so a value of one is not an instance of the other.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantSeqUnitFunc<r> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal ConstantSeqUnitFunc(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Case for a property built from two properties: the two folded results are appended in
    /// argument order, so [x] and an empty result give [x].
    /// </summary>
    [System.Serializable]
    internal sealed class AppendPropertyLists<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Property, IEnumerable<r>>, Folded<Vallavan.Syntax.Property, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal AppendPropertyLists()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Property, IEnumerable<r>> p1acc, Folded<Vallavan.Syntax.Property, IEnumerable<r>> p2acc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return Microsoft.FSharp.Collections.SeqModule.Append(p1acc.ResultValue, p2acc.ResultValue);
        }
        internal static readonly AppendPropertyLists<r> Instance = new AppendPropertyLists<r>();
    }

    /// <summary>
    /// Leaf case for a property with a key identifier only; key, node and positions are discarded.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyIdentifierConstant2<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyIdentifierConstant2(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf case for a property with a key and a string value; the string is not inspected, so an
    /// empty or null string makes no difference to the result.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyStringConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyStringConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Same signature and body as PropertyStringConstant but a distinct type with its own captured
    /// sequence, so the two key-and-string cases can return different sequences.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyStringConstantAlt<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyStringConstantAlt(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf case for a property whose value is a list of strings; the list is never walked, so its
    /// length has no effect.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyStringListConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<string>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyStringListConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<string> v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Curried case for a labelled property: Invoke takes the first five arguments and returns a
    /// function still waiting for the positions, rather than a result. Each call allocates a new
    /// PropertyLabelClosure3 holding those arguments.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyLabelClosureFactory<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>
    {
        public IEnumerable<r> initial;
        internal PropertyLabelClosureFactory(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
        {
            // The closure receives this factory as well as the current initial, and it reads the
            // sequence back through the factory when the positions arrive.
            return new PropertyLabelClosure3<r>(initial, this, ctx, node, k, v, attributes);
        }
    }

    /// <summary>
    /// Partially applied closure produced by PropertyLabelClosureFactory; it keeps every earlier
    /// argument in public fields, but its Invoke reads only the factory.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyLabelClosure3<r> : Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        /// <summary>
        /// Holds the factory's sequence as it was when the closure was made; Invoke does not read
        /// this field.
        /// </summary>
        public IEnumerable<r> initial;
        public PropertyLabelClosureFactory<r> Factory;
        public Microsoft.FSharp.Core.Unit ctx;
        public Vallavan.Syntax.Property node;
        public Vallavan.Syntax.Identifier Key;
        public string Value;
        public FSharpOption<Vallavan.Syntax.LabelAttributes> attributes;
        internal PropertyLabelClosure3(IEnumerable<r> initial, PropertyLabelClosureFactory<r> factory, Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
        {
            this.initial = initial;
            Factory = factory;
            this.ctx = ctx;
            this.node = node;
            Key = k;
            Value = v;
            this.attributes = attributes;
        }
        public override IEnumerable<r> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Reads the factory's initial field rather than the stored copy, so if the factory's
            // field is reassigned after this closure is made, the new sequence is returned.
            return Factory.initial;
        }
    }

    /// <summary>
    /// Case for a property keyed by an identifier whose value is a list of optional identifiers; it
    /// returns that list's folded result, the same accumulator type TypeValuesSelector forwards,
    /// and drops the key.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyIdentifierValuesSelector2<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        internal PropertyIdentifierValuesSelector2()
        {
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, IEnumerable<r>> valuesacc, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return valuesacc.ResultValue;
        }
        internal static readonly PropertyIdentifierValuesSelector2<r> Instance = new PropertyIdentifierValuesSelector2<r>();
    }

    /// <summary>
    /// Leaf case for a property whose value is a list of identifier-equals-string pairs; the pairs
    /// are ignored, so an empty list gives the same result as a long one.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyIdentifierEqualsConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.IdentifierEqualsString>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyIdentifierEqualsConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.IdentifierEqualsString> iess, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf case for a property whose value pairs qualified names; none of the pairs is read.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyQualifiedNameConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyQualifiedNameConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName> v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf case for a property with an int value; the int is not examined, so zero, negative or
    /// large values give the same result.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyIntConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, int, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyIntConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, int v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf case for a property with a bool value, returning the captured sequence for both true
    /// and false.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyBoolConstant<r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, bool, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
    {
        public IEnumerable<r> initial;
        internal PropertyBoolConstant(IEnumerable<r> initial)
        {
            this.initial = initial;
        }
        public override IEnumerable<r> Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, bool v, ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return initial;
        }
    }
}
