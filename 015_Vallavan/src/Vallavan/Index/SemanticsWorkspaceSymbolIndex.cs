/*
 * Adds helper functions over WorkspaceSymbolIndex in two AutoOpen static classes. The first group
 * turns the index's optional lookups into callbacks: the callback runs or maps only when the
 * lookup yields a value, and otherwise the call does nothing or returns a given default. The
 * second group compares optional references and graph nodes, and reads ids, names and namespaces
 * from an ObjectGraphNode, which is either Symbolic (a symbol id resolved through the index) or
 * Syntactic (a reference read directly).
 */
using System;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

[AutoOpen]
public static class SemanticsWorkspaceSymbolIndexExtensions
{
    /// <summary>
    /// When the lookup finds no single basis object, action is not called and nothing signals the
    /// miss to the caller.
    /// </summary>
    public static void ForExactlyOneBasisObject(WorkspaceSymbolIndex @this, int objOrExtension, [InlineIfLambda] FSharpFunc<int, Unit> action)
    {
        FSharpValueOption<int> basisObject = @this.TryExactlyOneBasisObject(objOrExtension);
        if (!basisObject.IsValueSome)
        {
            return;
        }
        action.Invoke(basisObject.Item);
    }

    public static void ForObjectSymbol(WorkspaceSymbolIndex @this, int referrer, ObjectReference referred, [InlineIfLambda] FSharpFunc<int, Unit> action)
    {
        FSharpValueOption<int> symbol = @this.TryObjectSymbol(referrer, referred);
        if (!symbol.IsValueSome)
        {
            return;
        }
        action.Invoke(symbol.Item);
    }

    /// <summary>
    /// Example: with defaultValue 0, a lookup that finds no symbol returns 0 without calling
    /// mapping, and a found symbol 7 returns mapping(7).
    /// </summary>
    public static TResult MapBasisObjectSymbol<TResult>(WorkspaceSymbolIndex @this, int objOrExtension, TResult defaultValue, [InlineIfLambda] FSharpFunc<int, TResult> mapping)
    {
        FSharpValueOption<int> symbol = @this.TryBasisObjectSymbol(objOrExtension);
        if (!symbol.IsValueSome)
        {
            return defaultValue;
        }
        return mapping.Invoke(symbol.Item);
    }
}

[AutoOpen]
public static class WorkspaceSymbolIndexExtensions
{
    /// <summary>
    /// F# None is represented as null, so the null checks test presence: two Some values defer to
    /// the index's AreEquivalent, two None values are equivalent, and one Some with one None is
    /// not.
    /// </summary>
    public static bool AreOptionalReferencesEquivalent(WorkspaceSymbolIndex @this, FSharpOption<QualifiedObjectReference> a, FSharpOption<QualifiedObjectReference> b)
    {
        if (a != null && b != null)
        {
            return @this.AreEquivalent(a.Value, b.Value);
        }
        return a == null && b == null;
    }

    public static bool AreNodesEquivalent(WorkspaceSymbolIndex @this, ObjectGraphNode a, ObjectGraphNode b, bool strict)
    {
        if (a is ObjectGraphNode.Syntactic syntacticA)
        {
            if (!(b is ObjectGraphNode.Syntactic syntacticB))
            {
                return false;
            }
            // In strict mode two syntactic nodes never match, even when their references are
            // equal; only symbolic nodes can match.
            if (strict)
            {
                return false;
            }
            return ObjectReferenceEqualityComparer.Instance.Equals(syntacticA.Item, syntacticB.Item);
        }

        // Any node that is not Syntactic is taken to be Symbolic; the cast throws for any other
        // case.
        ObjectGraphNode.Symbolic symbolicA = (ObjectGraphNode.Symbolic)a;
        if (!(b is ObjectGraphNode.Symbolic symbolicB))
        {
            return false;
        }
        // Symbolic nodes match by plain equality of their symbol ids, with no call into the index,
        // and strict has no effect here.
        return symbolicA.Item == symbolicB.Item;
    }

    public static FSharpValueOption<int> TryGetSymbolId(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        if (node is ObjectGraphNode.Symbolic symbolic)
        {
            return FSharpValueOption<int>.NewValueSome(symbolic.Item);
        }
        return FSharpValueOption<int>.ValueNone;
    }

    /// <summary>
    /// Returns an F# reference option rather than a value option, unlike the neighbouring lookups;
    /// syntactic nodes give None.
    /// </summary>
    public static FSharpOption<Guid> TryGetModuleId(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        if (node is ObjectGraphNode.Symbolic symbolic)
        {
            return FSharpOption<Guid>.Some(@this.ModuleId(symbolic.Item));
        }
        return FSharpOption<Guid>.None;
    }

    /// <summary>
    /// Symbolic nodes get their id from the index and syntactic nodes from their reference, and
    /// either source may yield none.
    /// </summary>
    public static FSharpValueOption<int> TryGetNodeId(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        if (node is ObjectGraphNode.Symbolic symbolic)
        {
            return @this.Id(symbolic.Item);
        }
        ObjectGraphNode.Syntactic syntactic = (ObjectGraphNode.Syntactic)node;
        return ReferenceExtensions.Id(syntactic.Item.Reference);
    }

    public static FSharpValueOption<QualifiedName> TryGetQualifiedName(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        if (node is ObjectGraphNode.Symbolic symbolic)
        {
            return FSharpValueOption<QualifiedName>.NewValueSome(@this.QualifiedName(symbolic.Item));
        }
        ObjectGraphNode.Syntactic syntactic = (ObjectGraphNode.Syntactic)node;
        return ReferenceExtensions.QualifiedName(syntactic.Item.Reference);
    }

    /// <summary>
    /// Example: for the qualified name A.B.C this returns the identifier C. The name needs at least
    /// one identifier, since indexing Length - 1 of an empty array throws.
    /// </summary>
    public static FSharpValueOption<Identifier> TryGetLastIdentifier(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        FSharpValueOption<QualifiedName> qualified = TryGetQualifiedName(@this, node);
        if (!qualified.IsValueSome)
        {
            return FSharpValueOption<Identifier>.ValueNone;
        }
        ImmutableArray<Identifier> identifiers = qualified.Item.Identifiers;
        return FSharpValueOption<Identifier>.NewValueSome(identifiers[identifiers.Length - 1]);
    }

    /// <summary>
    /// Works like TryGetLastIdentifier but yields the identifier's Name string.
    /// </summary>
    public static FSharpValueOption<string> TryGetLastName(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        FSharpValueOption<QualifiedName> qualified = TryGetQualifiedName(@this, node);
        if (!qualified.IsValueSome)
        {
            return FSharpValueOption<string>.ValueNone;
        }
        ImmutableArray<Identifier> identifiers = qualified.Item.Identifiers;
        return FSharpValueOption<string>.NewValueSome(identifiers[identifiers.Length - 1].Name);
    }

    public static NamespaceLookupResult<QualifiedName> LookupNamespace(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        // A syntactic node has no symbol to query, so it reports ObjectSymbolNotFound rather than
        // reading a namespace from its reference.
        if (node is ObjectGraphNode.Syntactic)
        {
            return NamespaceLookupResult<QualifiedName>.ObjectSymbolNotFound;
        }
        ObjectGraphNode.Symbolic symbolic = (ObjectGraphNode.Symbolic)node;
        FSharpOption<QualifiedName> namespaceQualifiedName = @this.TryNamespace(symbolic.Item);
        // A resolved symbol with no namespace lives in the global namespace, which is a separate
        // result from not found.
        if (namespaceQualifiedName == null)
        {
            return NamespaceLookupResult<QualifiedName>.GlobalNamespace;
        }
        return NamespaceLookupResult<QualifiedName>.NewNamespace(namespaceQualifiedName.Value);
    }

    /// <summary>
    /// Only the Namespace case is converted, through NamespaceName.Of; the other two cases carry no
    /// value and map one to one.
    /// </summary>
    public static NamespaceLookupResult<NamespaceName> LookupNamespaceName(WorkspaceSymbolIndex @this, ObjectGraphNode node)
    {
        NamespaceLookupResult<QualifiedName> result = LookupNamespace(@this, node);
        if (result.IsNamespace)
        {
            return NamespaceLookupResult<NamespaceName>.NewNamespace(NamespaceName.Of(result.Item));
        }
        if (result.IsGlobalNamespace)
        {
            return NamespaceLookupResult<NamespaceName>.GlobalNamespace;
        }
        return NamespaceLookupResult<NamespaceName>.ObjectSymbolNotFound;
    }

    /// <summary>
    /// Forwards unchanged to LookupNamespaceName.
    /// </summary>
    public static NamespaceLookupResult<NamespaceName> __n8534579d249a727855257f01(WorkspaceSymbolIndex @this, ObjectGraphNode node) => LookupNamespaceName(@this, node);

    /// <summary>
    /// Forwards unchanged to TryGetLastIdentifier.
    /// </summary>
    public static FSharpValueOption<Identifier> __n12033da7f9883dda19c215de(WorkspaceSymbolIndex @this, ObjectGraphNode node) => TryGetLastIdentifier(@this, node);

    /// <summary>
    /// The node of the one object the reference names; throws when none or several do.
    /// </summary>
    public static ObjectSymbolIndexNode ResolveObject(WorkspaceSymbolIndex @this, QualifiedObjectReference objectRef) =>
        @this.Object(@this.ContextFreeObjectSymbol(objectRef));
}
