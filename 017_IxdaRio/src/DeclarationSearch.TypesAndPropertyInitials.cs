/*
 * These classes are F# function objects that act as the cases of a fold over syntax nodes: type
 * definitions, expressions, annotations, permissions and properties. Each case returns a sequence
 * of Link. Most cases pass through the links already folded from a single child, or concatenate
 * two children's links with SeqModule.Append. The Initial classes store a sequence given to their
 * constructor and return it for leaf nodes whatever arguments they get, so the caller chooses the
 * starting value. Stateless cases are shared through a static Instance, while every Initial object
 * has to be constructed with its sequence.
 */
namespace IxdaRio;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using Vallavan.Folder;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class DeclarationSearch
{
    //type definition cases
    internal sealed partial class TypeDefinitionIdentifierCase :
        OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, Folded<Identifier, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// The context, the type definition and the positions are ignored, and the result is just
        /// the links already folded from the identifier, so a named type adds no links of its own
        /// here.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, TypeDefinition td, Folded<Identifier, IEnumerable<Link>> idacc, ImmutableArray<Position> p) =>
            idacc.Result;

        /// <summary>
        /// The class has no fields, so this one shared object can serve every fold that needs the
        /// case.
        /// </summary>
        internal static readonly TypeDefinitionIdentifierCase Instance = new TypeDefinitionIdentifierCase();
    }

    [Serializable]
    internal sealed class TypeDefinitionArrayCase :
        OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// The dimension list does not change the result, so an array type with dimensions [2; 3]
        /// yields exactly the links of its element type.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, IEnumerable<Link>> tdacc, ImmutableArray<Position> p) =>
            tdacc.Result;

        internal static readonly TypeDefinitionArrayCase Instance = new TypeDefinitionArrayCase();
    }

    [Serializable]
    internal sealed class TypeDefinitionMapCase :
        OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, Folded<TypeDefinition, IEnumerable<Link>>, Folded<TypeDefinition, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// Key links come before value links. Seq.append is lazy, so neither child sequence is
        /// enumerated until the result is.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<Link>> keyacc, Folded<TypeDefinition, IEnumerable<Link>> valueacc, ImmutableArray<Position> p) =>
            SeqModule.Append(keyacc.Result, valueacc.Result);

        internal static readonly TypeDefinitionMapCase Instance = new TypeDefinitionMapCase();
    }

    [Serializable]
    internal sealed class TypeDefinitionWrappedCase :
        OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, Folded<TypeDefinition, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// A wrapped type contributes no links of its own and simply forwards the links of the type
        /// it wraps.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<Link>> eacc, ImmutableArray<Position> p) =>
            eacc.Result;

        internal static readonly TypeDefinitionWrappedCase Instance = new TypeDefinitionWrappedCase();
    }

    [Serializable]
    internal sealed class TypeDefinitionInitial :
        OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, IEnumerable<Link>>
    {
        /// <summary>
        /// This field is public and mutable. Invoke reads it on every call, so reassigning it
        /// changes what later calls return.
        /// </summary>
        public IEnumerable<Link> initial;

        internal TypeDefinitionInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// This is the leaf case for a type definition, and it returns the same sequence object on
        /// every call.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, TypeDefinition td) => initial;
    }

    //expression cases
    [Serializable]
    internal sealed class IdentifierExpressionCase :
        OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// Only the sub-expression's links are returned, so the identifier itself adds none.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Identifier id, Folded<Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p) =>
            eacc.Result;

        internal static readonly IdentifierExpressionCase Instance = new IdentifierExpressionCase();
    }

    //node cases
    [Serializable]
    internal sealed class AnnotationsCase :
        OptimizedClosures.FSharpFunc<NodePath, Folded<Annotation, IEnumerable<Link>>, Folded<FSharpList<Annotation>, IEnumerable<Link>>, IEnumerable<Link>>
    {
        /// <summary>
        /// The head annotation's links are enumerated before the links of the remaining list. For
        /// example, a head result of [a] and a tail result of [b, c] give a, b, c.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Annotation, IEnumerable<Link>> aacc, Folded<FSharpList<Annotation>, IEnumerable<Link>> asacc) =>
            SeqModule.Append(aacc.Result, asacc.Result);

        internal static readonly AnnotationsCase Instance = new AnnotationsCase();
    }

    [Serializable]
    internal sealed class PermissionInitial : FSharpFunc<NodePath, IEnumerable<Link>>
    {
        /// <summary>
        /// Unlike the other Initial classes, this one derives from the one-argument FSharpFunc,
        /// because the permission leaf receives only the node path.
        /// </summary>
        public IEnumerable<Link> initial;

        internal PermissionInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Every call returns the constructor's sequence, and the context is not examined.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx) => initial;
    }

    [Serializable]
    internal sealed class PermissionPairCase :
        OptimizedClosures.FSharpFunc<NodePath, Folded<Permission, IEnumerable<Link>>, Folded<Permission, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// The first permission's links come before the second's, and the positions are unused.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Permission, IEnumerable<Link>> p1acc, Folded<Permission, IEnumerable<Link>> p2acc, ImmutableArray<Position> p) =>
            SeqModule.Append(p1acc.Result, p2acc.Result);

        internal static readonly PermissionPairCase Instance = new PermissionPairCase();
    }

    //property cases
    [Serializable]
    internal sealed class PropertyInfoInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, PermissionInfo, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyInfoInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The property, its permission info and the positions are all ignored, so every
        /// property-info leaf yields the same stored sequence.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyInitial : FSharpFunc<NodePath, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// This is the one-argument leaf for properties and mirrors PermissionInitial.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx) => initial;
    }

    [Serializable]
    internal sealed class PropertyPairCase :
        OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<Link>>, Folded<Property, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// This joins two folded properties in order, first then second, lazily through Seq.append.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Property, IEnumerable<Link>> p1acc, Folded<Property, IEnumerable<Link>> p2acc, ImmutableArray<Position> p) =>
            SeqModule.Append(p1acc.Result, p2acc.Result);

        internal static readonly PropertyPairCase Instance = new PropertyPairCase();
    }

    [Serializable]
    internal sealed class PropertyKeyInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyKeyInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The key identifier is accepted but not examined.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyStringInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyStringInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Neither the key nor the string value affects the result.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyLabelInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
    {
        public IEnumerable<Link> initial;

        internal PropertyLabelInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// This case is curried in two stages. The first five arguments produce a closure, and the
        /// positions arrive later as that closure's single argument.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) =>
            new PropertyLabelPositionsInitial(initial, this, ctx, node, k, v, attributes);
    }

    [Serializable]
    internal sealed class PropertyLabelPositionsInitial : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;
        /// <summary>
        /// The closure keeps the PropertyLabelInitial that created it. Invoke reads the sequence
        /// through this reference rather than through its own copy.
        /// </summary>
        public PropertyLabelInitial outer;
        /// <summary>
        /// The context, node, key, value and attributes are kept as they were at creation, but
        /// Invoke does not read them.
        /// </summary>
        public NodePath ctx;
        public Property node;
        public Identifier k;
        public string v;
        public FSharpOption<LabelAttributes> attributes;

        internal PropertyLabelPositionsInitial(IEnumerable<Link> initial, PropertyLabelInitial outer, NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
        {
            this.initial = initial;
            this.outer = outer;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.v = v;
            this.attributes = attributes;
        }

        /// <summary>
        /// This returns outer.initial, not this.initial. If the outer object's public field is
        /// reassigned after this closure is created, the closure returns the new sequence, whereas
        /// this.initial still holds the value captured at construction.
        /// </summary>
        public override IEnumerable<Link> Invoke(ImmutableArray<Position> p) => outer.initial;
    }

    [Serializable]
    internal sealed class PropertyOptionalIdentifiersInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyOptionalIdentifiersInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The optional identifiers in vs, whether Some or None, are not inspected, and the stored
        /// sequence is returned.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyIdentifierEqualsStringsInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyIdentifierEqualsStringsInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The list of identifier-equals-string pairs is ignored, so the leaf yields only the
        /// stored sequence.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyIdentifierEqualsIdentifiersInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<IdentifierEqualsIdentifier>, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyIdentifierEqualsIdentifiersInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// As with the string pairs, the identifier pairs in v contribute nothing to the result.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<IdentifierEqualsIdentifier> v, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed class PropertyIntInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, int, ImmutableArray<Position>, IEnumerable<Link>>
    {
        public IEnumerable<Link> initial;

        internal PropertyIntInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The integer value plays no part, so a property with value 0 or a negative number yields
        /// the same links as any other.
        /// </summary>
        public override IEnumerable<Link> Invoke(NodePath ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) => initial;
    }

    [Serializable]
    internal sealed partial class PropertyBoolInitial :
        OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, bool, ImmutableArray<Position>, IEnumerable<Link>>
    {
        /// <summary>
        /// This holds the sequence for properties with a boolean value, supplied once through the
        /// constructor below.
        /// </summary>
        public IEnumerable<Link> initial;

        internal PropertyBoolInitial(IEnumerable<Link> initial)
        {
            this.initial = initial;
        }
    }
}
