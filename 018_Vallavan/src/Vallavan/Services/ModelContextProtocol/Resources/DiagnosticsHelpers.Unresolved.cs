using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Services.ModelContextProtocol.Resources;

internal static partial class DiagnosticsHelpers
{
    /// <summary>
    /// The objects that dependencies point at but the workspace does not hold, once each, ordered
    /// by kind then name.
    /// </summary>
    internal static FSharpList<UnresolvedReferenceEntry> buildUnresolvedReferences(WorkspaceSymbolIndex symbols)
    {
        var seen = new HashSet<ObjectReference>();
        var entries = new List<UnresolvedReferenceEntry>();
        foreach (var dependency in symbols.SerializeDependencies())
        {
            ObjectReference target = dependency.Item3;
            if (seen.Add(target) && symbols.Lookup(target) == null)
                entries.Add(new UnresolvedReferenceEntry(objectKindString(target), target.Reference.ReferenceIdentity()));
        }
        return ListModule.OfSeq(entries.OrderBy(e => e.objectType, System.StringComparer.Ordinal).ThenBy(e => e.name, System.StringComparer.Ordinal));
    }
}
