using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSymbolizer
{
    /// <summary>Zero, one or several objects filed under the reference, whatever the context.</summary>
    public static Ambiguity<int> TryContextFreeObjectSymbol(IObjectSymbolizerContext input, ObjectReference referred)
    {
        var candidates = input.CandidateSymbols(referred).Distinct().Take(2).ToList();
        return candidates.Count switch
        {
            0 => Ambiguity<int>.Zero,
            1 => Ambiguity<int>.NewOne(candidates[0]),
            _ => Ambiguity<int>.Ambiguous,
        };
    }

    /// <summary>
    /// Resolves a reference as written in an object of the given module, namespace and usings: only objects
    /// in the module's scope count; when several do, an object of the referrer's own namespace wins, then one
    /// from a namespace in its usings, then one in the global namespace. Obsolete state and codeunit subtype of
    /// the referrer do not narrow the choice here.
    /// </summary>
    public static FSharpValueOption<int> TryObjectSymbol(
        IObjectSymbolizerContext input,
        Guid referrerModuleId,
        FSharpOption<QualifiedName> referrerNamespace,
        FSharpList<QualifiedName> referrerUsings,
        ObsoleteState referrerObsoleteState,
        FSharpOption<CodeunitSubtype> referrerCodeunitSubtype,
        ObjectType referrerObjectType,
        ObjectReference referred)
    {
        var inScope = input.CandidateSymbols(referred).Distinct()
            .Where(c => input.IsObjectInKnownScope(referrerModuleId, c)).ToList();
        if (inScope.Count == 1)
            return FSharpValueOption<int>.NewValueSome(inScope[0]);
        if (inScope.Count == 0)
            return FSharpValueOption<int>.ValueNone;

        static bool SameNamespace(FSharpOption<QualifiedName> a, QualifiedName b) =>
            a != null && a.Value.Identifiers.Length == b.Identifiers.Length
            && a.Value.Identifiers.Zip(b.Identifiers).All(p => string.Equals(p.First.Name, p.Second.Name, StringComparison.OrdinalIgnoreCase));

        IEnumerable<Func<int, bool>> preferences = new Func<int, bool>[]
        {
            c => referrerNamespace != null && SameNamespace(input.Namespace(c), referrerNamespace.Value),
            c => referrerUsings.Any(u => SameNamespace(input.Namespace(c), u)),
            c => input.Namespace(c) == null,
        };
        foreach (var preferred in preferences)
        {
            var picked = inScope.Where(preferred).Take(2).ToList();
            if (picked.Count == 1)
                return FSharpValueOption<int>.NewValueSome(picked[0]);
        }
        return FSharpValueOption<int>.ValueNone;
    }
}
