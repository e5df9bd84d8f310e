using System;
using System.Collections.Immutable;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Index;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics;

/// <summary>
/// These functions track which conversions are legal.
/// For instance, given a goal Vec<Str> (the target of a
/// where-bound or formal parameter type) and an expression
/// the type checker is currently inspecting whose type is
/// Str, we detect here whether the expression can be
/// converted to the formal parameter (in this case due to
/// implicit name-mangling.)
/// </summary>
[AutoOpen]
public static partial class TypeConversion
{
    /// <summary>
    /// Use this function to check whether the given source object reference can be
    /// reached from tge given destination object reference via syntactic sugaring that
    /// denotes object equivalence.
    /// </summary>
    internal static Boolean ObjectSymbolsMatch(
        WorkspaceSymbolIndex symbols,
        int sourceObjectSymbol,
        int destinationObjectSymbol,
        ObjectReference src,
        ObjectReference tgt)
    {
        FSharpValueOption<int> srcSymbol = symbols.TryObjectSymbol(sourceObjectSymbol, src);
        FSharpValueOption<int> tgtSymbol = symbols.TryObjectSymbol(destinationObjectSymbol, tgt);

        // A reference that fails to resolve on either side gives false rather than an error.
        if (srcSymbol.IsSome && tgtSymbol.IsSome)
        {
            // Equivalence here means both references resolve to the same symbol number.
            return srcSymbol.Value == tgtSymbol.Value;
        }

        return false;
    }

    /// <summary>
    /// Use this function to check whether the given source object reference can be
    /// reached from tge given destination object reference via syntactic sugaring that
    /// denotes possible implicit injection.
    /// </summary>
    internal static Boolean ImplementsInterface(
        WorkspaceSymbolIndex symbols,
        int sourceObjectSymbol,
        int destinationObjectSymbol,
        Reference sourceRef,
        Reference targetRef)
    {
        // The source is wrapped as a codeunit reference and the target as an interface reference before
        // lookup, so each resolves in the index under that kind.
        var src = new ObjectReference(ObjectType.Codeunit, sourceRef);
        var tgt = new ObjectReference(ObjectType.Interface, targetRef);

        FSharpValueOption<int> srcSymbol = symbols.TryObjectSymbol(sourceObjectSymbol, src);
        FSharpValueOption<int> tgtSymbol = symbols.TryObjectSymbol(destinationObjectSymbol, tgt);

        if (srcSymbol.IsSome && tgtSymbol.IsSome)
        {
            int tgtValue = tgtSymbol.Value;
            int srcValue = srcSymbol.Value;
            // The target matches only if its symbol is in the set of interfaces recorded for the
            // source symbol.
            System.Collections.Frozen.FrozenSet<int> implementations = symbols.InterfaceImplementations(srcValue);
            return implementations.Contains(tgtValue);
        }

        return false;
    }

    /// <summary>
    /// Helper function to check whether type module identifiers match up.
    /// </summary>
    internal static Boolean OptionalIdentifiersMatch(FSharpOption<Identifier> aOpt, FSharpOption<Identifier> bOpt)
    {
        // FSharpOption represents None as null, so a non-null option is Some; the names compare
        // ordinal-ignoring-case, so "Core" and "core" match.
        if (aOpt is FSharpOption<Identifier> a &&
            bOpt is FSharpOption<Identifier> b &&
            string.Equals(a.Value.Name, b.Value.Name, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        else if (aOpt is null && bOpt is null)
        {
            return true;
        }

        return false;
    }
}
