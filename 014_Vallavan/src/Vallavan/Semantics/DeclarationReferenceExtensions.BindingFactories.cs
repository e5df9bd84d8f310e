/*
 * Small F# function objects used while declarations are matched to their references, each
 * returning an optional NodePath. Most of them take a context path, optional names or ids, and one
 * or more Folder.Folded accumulators, and they answer with an accumulator's Result. The choosers
 * return the first Some among two results. The five-argument factories return a thunk that holds
 * every argument in fields and gives its answer only once a position array is supplied. The
 * local-variable and parameter resolvers first call TryMatchIdentifierStart with a localKey fixed
 * at construction and use folded results only if that finds nothing, while the stateless classes
 * share a single static Instance.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics;

/// <summary>
/// The aim of this module is to associate each declaration,
/// with its references.
/// </summary>
public static partial class DeclarationReferenceExtensions
{
    /// <summary>
    /// Four-argument closure over a context, a name, a folded accumulator for (Property,
    /// ProcedureDeclaration, EventDeclaration) tuples and positions. Its answer is the tuple
    /// accumulator's Result, so whatever the fold of those members produced is passed up unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TupleMemberResolver : OptimizedClosures.FSharpFunc<NodePath, string, Folder.Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal TupleMemberResolver()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, Folder.Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpValueOption<NodePath>> bacc, ImmutableArray<Position> p)
        {
            return bacc.Result;
        }

        /// <summary>
        /// The class has no fields, so one shared instance serves every call and nothing is
        /// allocated per use.
        /// </summary>
        internal static readonly TupleMemberResolver Instance = new TupleMemberResolver();
    }

    /// <summary>
    /// Merges the results of two folds over the same node, one over properties and one over enum
    /// values, into one optional path.
    /// </summary>
    [Serializable]
    internal sealed class PropertyOrEnumChooser : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Property, FSharpValueOption<NodePath>>, Folder.Folded<EnumValue, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        internal PropertyOrEnumChooser()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, Folder.Folded<EnumValue, FSharpValueOption<NodePath>> vacc)
        {
            FSharpValueOption<NodePath> propertyResult = pacc.Result;
            FSharpValueOption<NodePath> enumValueResult = vacc.Result;
            // The property result takes precedence. With pacc Some(A) and vacc Some(B) the answer
            // is A. With pacc None and vacc Some(B) it is B. With both None the answer is None.
            return propertyResult.IsSome ? propertyResult : enumValueResult;
        }

        /// <summary>
        /// Stateless, so the singleton is shared.
        /// </summary>
        internal static readonly PropertyOrEnumChooser Instance = new PropertyOrEnumChooser();
    }

    /// <summary>
    /// Applied to five arguments (context, id, name, interface list, folded property/enum
    /// accumulator), it does not return a path yet. It returns a function from a position array to
    /// an optional path.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceBindingFactory : OptimizedClosures.FSharpFunc<NodePath, int, string, FSharpList<ObjectReference>, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        internal InterfaceBindingFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc)
        {
            // Each call allocates a new thunk holding all five arguments plus this factory, so
            // separate applications never share captured state.
            return new InterfaceBindingThunk(this, ctx, id, name, interfaces, bacc);
        }

        internal static readonly InterfaceBindingFactory Instance = new InterfaceBindingFactory();
    }

    /// <summary>
    /// Deferred half of InterfaceBindingFactory: the captured values stay in public fields until
    /// positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceBindingThunk : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Back-reference to the factory that created this thunk.
        /// </summary>
        public InterfaceBindingFactory Factory;
        public NodePath ctx;
        public int id;
        public string name;
        public FSharpList<ObjectReference> interfaces;
        public Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc;

        internal InterfaceBindingThunk(InterfaceBindingFactory factory, NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.interfaces = interfaces;
            this.bacc = bacc;
        }

        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            // The answer comes from the captured property/enum accumulator alone, so the result
            // depends only on what that fold found.
            return bacc.Result;
        }
    }

    /// <summary>
    /// Same shape as InterfaceBindingFactory, but it takes a single ObjectReference rather than a
    /// list of them.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceBindingFactory : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        internal ObjectReferenceBindingFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc)
        {
            // A new thunk per application, capturing this factory and all five arguments.
            return new ObjectReferenceBindingThunk(this, ctx, id, name, oref, bacc);
        }

        internal static readonly ObjectReferenceBindingFactory Instance = new ObjectReferenceBindingFactory();
    }

    /// <summary>
    /// Deferred half of ObjectReferenceBindingFactory, holding the captured arguments in public
    /// fields.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceBindingThunk : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public ObjectReferenceBindingFactory Factory;
        public NodePath ctx;
        public int id;
        public string name;
        public ObjectReference oref;
        public Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc;

        internal ObjectReferenceBindingThunk(ObjectReferenceBindingFactory factory, NodePath ctx, int id, string name, ObjectReference oref, Folder.Folded<Tuple<Property, EnumValue>, FSharpValueOption<NodePath>> bacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.bacc = bacc;
        }

        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            // As with the interface thunk, the captured property/enum accumulator alone supplies
            // the answer.
            return bacc.Result;
        }
    }

    /// <summary>
    /// Four-argument closure (context, name, property accumulator, positions). It returns the
    /// property fold's Result directly.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAccessorSelector : OptimizedClosures.FSharpFunc<NodePath, string, Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyAccessorSelector()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        /// <summary>
        /// Stateless shared instance.
        /// </summary>
        internal static readonly PropertyAccessorSelector Instance = new PropertyAccessorSelector();
    }

    /// <summary>
    /// Five-argument variant taking an ObjectReference as well. Its answer is still just the
    /// property fold's Result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReferenceSelector : OptimizedClosures.FSharpFunc<NodePath, string, ObjectReference, Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyReferenceSelector()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, ObjectReference oref, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        internal static readonly PropertyReferenceSelector Instance = new PropertyReferenceSelector();
    }

    /// <summary>
    /// Variant keyed by an int id plus a name. It returns the property fold's Result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdSelector : OptimizedClosures.FSharpFunc<NodePath, int, string, Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyIdSelector()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, int id, string name, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        internal static readonly PropertyIdSelector Instance = new PropertyIdSelector();
    }

    /// <summary>
    /// Like ObjectReferenceBindingFactory, except the captured accumulator folds over Property
    /// alone rather than (Property, EnumValue) pairs.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReferenceBindingFactory : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        internal PropertyReferenceBindingFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc)
        {
            // A new thunk per application, so every deferred lookup has its own captured
            // arguments.
            return new PropertyReferenceBindingThunk(this, ctx, id, name, oref, pracc);
        }

        internal static readonly PropertyReferenceBindingFactory Instance = new PropertyReferenceBindingFactory();
    }

    /// <summary>
    /// Deferred half of PropertyReferenceBindingFactory, waiting for a position array.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReferenceBindingThunk : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public PropertyReferenceBindingFactory Factory;
        public NodePath ctx;
        public int id;
        public string name;
        public ObjectReference oref;
        public Folder.Folded<Property, FSharpValueOption<NodePath>> pracc;

        internal PropertyReferenceBindingThunk(PropertyReferenceBindingFactory factory, NodePath ctx, int id, string name, ObjectReference oref, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.pracc = pracc;
        }

        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            // Only the captured property accumulator supplies the answer.
            return pracc.Result;
        }
    }

    /// <summary>
    /// Same signature and behaviour as PropertyAccessorSelector: it returns the property fold's
    /// Result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyNameSelector : OptimizedClosures.FSharpFunc<NodePath, string, Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyNameSelector()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, Folder.Folded<Property, FSharpValueOption<NodePath>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        internal static readonly PropertyNameSelector Instance = new PropertyNameSelector();
    }

    /// <summary>
    /// Merges a property fold and a DotNetAssembly fold over the same node.
    /// </summary>
    [Serializable]
    internal sealed class PropertyOrAssemblyChooser : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Property, FSharpValueOption<NodePath>>, Folder.Folded<DotNetAssembly, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        internal PropertyOrAssemblyChooser()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, Folder.Folded<DotNetAssembly, FSharpValueOption<NodePath>> dnaacc)
        {
            FSharpValueOption<NodePath> propertyResult = pacc.Result;
            FSharpValueOption<NodePath> assemblyResult = dnaacc.Result;
            // Property first, assembly second. With pacc None and dnaacc Some(D) the answer is D.
            // With pacc Some(P) it is P whatever dnaacc holds.
            return propertyResult.IsSome ? propertyResult : assemblyResult;
        }

        internal static readonly PropertyOrAssemblyChooser Instance = new PropertyOrAssemblyChooser();
    }

    /// <summary>
    /// Four-argument closure over a folded (Property, DotNetAssembly) accumulator. It returns that
    /// accumulator's Result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAssemblyTupleSelector : OptimizedClosures.FSharpFunc<NodePath, string, Folder.Folded<Tuple<Property, DotNetAssembly>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        internal PropertyAssemblyTupleSelector()
        {
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, Folder.Folded<Tuple<Property, DotNetAssembly>, FSharpValueOption<NodePath>> bacc, ImmutableArray<Position> p)
        {
            return bacc.Result;
        }

        internal static readonly PropertyAssemblyTupleSelector Instance = new PropertyAssemblyTupleSelector();
    }

    /// <summary>
    /// Unlike the singletons above, each instance carries a localKey, so a separate factory is
    /// constructed for every key used.
    /// </summary>
    [Serializable]
    internal sealed class LocalVariableResolverFactory : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<FSharpList<Annotation>, FSharpValueOption<NodePath>>, Identifier, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>>, VariableScope, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        /// <summary>
        /// Key later passed to TryMatchIdentifierStart when the thunk is invoked.
        /// </summary>
        public int localKey;

        internal LocalVariableResolverFactory(int localKey)
        {
            this.localKey = localKey;
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Folder.Folded<FSharpList<Annotation>, FSharpValueOption<NodePath>> annoacc, Identifier id, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc, VariableScope vs)
        {
            // The thunk receives localKey twice, directly and through the factory reference. Its
            // Invoke reads Factory.localKey, so the factory's field is the value that counts.
            return new LocalVariableResolverThunk(localKey, this, ctx, annoacc, id, tdacc, vs);
        }
    }

    /// <summary>
    /// Deferred resolver for a local variable: it captures the context, annotation fold,
    /// identifier, type-definition fold and scope until positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class LocalVariableResolverThunk : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;
        public LocalVariableResolverFactory Factory;
        public NodePath ctx;
        public Folder.Folded<FSharpList<Annotation>, FSharpValueOption<NodePath>> annoacc;
        public Identifier id;
        public Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc;
        public VariableScope vs;

        internal LocalVariableResolverThunk(int localKey, LocalVariableResolverFactory factory, NodePath ctx, Folder.Folded<FSharpList<Annotation>, FSharpValueOption<NodePath>> annoacc, Identifier id, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc, VariableScope vs)
        {
            this.localKey = localKey;
            Factory = factory;
            this.ctx = ctx;
            this.annoacc = annoacc;
            this.id = id;
            this.tdacc = tdacc;
            this.vs = vs;
        }

        /// <summary>
        /// Resolution runs in a fixed order of precedence: the identifier itself, then annotations,
        /// then the type definition.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            // Tries to match the identifier against the context, keyed by the factory's localKey.
            // A Some here wins over both folds.
            FSharpValueOption<NodePath> identifierResult = DeclarationReferenceExtensions.TryMatchIdentifierStart(Factory.localKey, id, ctx);
            FSharpValueOption<NodePath> annotationResult = annoacc.Result;
            // Annotations count only when the identifier gave None. For example, identifier None
            // and annotations Some(A) gives A.
            FSharpValueOption<NodePath> firstResult = identifierResult.IsSome ? identifierResult : annotationResult;
            FSharpValueOption<NodePath> typeResult = tdacc.Result;
            // The type-definition fold is the last fallback. With identifier and annotations both
            // None and tdacc Some(T) the answer is T, and if all three are None so is the result.
            return firstResult.IsSome ? firstResult : typeResult;
        }
    }

    /// <summary>
    /// Five-argument resolver for a parameter, with localKey fixed at construction.
    /// </summary>
    [Serializable]
    internal sealed class ParameterResolver : OptimizedClosures.FSharpFunc<NodePath, ParameterEvaluation, Identifier, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        internal ParameterResolver(int localKey)
        {
            this.localKey = localKey;
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, ParameterEvaluation pe, Identifier id, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc, ImmutableArray<Position> p)
        {
            // Identifier match first, keyed by this instance's localKey.
            FSharpValueOption<NodePath> identifierResult = DeclarationReferenceExtensions.TryMatchIdentifierStart(localKey, id, ctx);
            FSharpValueOption<NodePath> typeResult = tdacc.Result;
            // Falls back to the type-definition fold. Identifier Some(I) gives I, and identifier
            // None with tdacc Some(T) gives T.
            return identifierResult.IsSome ? identifierResult : typeResult;
        }
    }

    [Serializable]
    internal sealed partial class OptionalIdentifierResolver : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Identifier>, Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Key fixed at construction, stored the same way as the localKey of ParameterResolver.
        /// </summary>
        public int localKey;

        internal OptionalIdentifierResolver(int localKey)
        {
            this.localKey = localKey;
        }
    }
}
