/*
 * Turns a set of object references into a map from each reference to its rank id. buildAndRank
 * orders the objects deterministically: first by name, then by the fixed per-kind position from
 * typeSortOrder, then by id. It passes that order and the dependency graph to build, ranks the
 * result with DenseGraph.rank, and pairs each symbol with the id at the same position.
 * tryFindSortedId reads the finished map.
 */
namespace Vallavan.Index;

using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using Vallavan.Basis.Graph;
using System.Collections.Generic;
using System.Collections.Immutable;

using static Vallavan.Syntax.ObjectReference;
using static Vallavan.Serialization.Protocol.Index;

/// <summary>
/// Builds and ranks the dense object dependency graph used by serialization.
/// </summary>
[Microsoft.FSharp.Core.RequireQualifiedAccess()]
public static partial class DenseObjectGraph
{
    /// <summary>
    /// Gives each reference kind a fixed position, used here only as the second sort key; unlisted
    /// tags get 0 and so tie with Subroutine, leaving name and id to decide.
    /// </summary>
    internal static int typeSortOrder(ObjectReference @ref)
    {
        switch (@ref.Tag)
        {
            case ObjectReference.Tags.Subroutine: return 0;
            case ObjectReference.Tags.GlobalVariable: return 1;
            case ObjectReference.Tags.DataEnumeration: return 2;
            case ObjectReference.Tags.DataType: return 3;
            case ObjectReference.Tags.DataRecord: return 4;
            case ObjectReference.Tags.DataAlias: return 6;
            case ObjectReference.Tags.DataPolymorphicVariant: return 5;
            case ObjectReference.Tags.DataMetadata: return 8;
            case ObjectReference.Tags.DataClass: return 7;
            default: return 0;
        }
    }

    /// <summary>
    /// Builds and ranks the normalized dependency graph for analysis.
    /// </summary>
    public static Dictionary<ObjectReference, int> buildAndRank(
        MutableDependencyGraph<ObjectReference, ObjectDependencyType> graph,
        IEnumerable<ObjectReference> allObjects,
        FSharpFunc<ObjectReference, string> nameOf
    )
    {
        ObjectReference[] sortedObjects = Microsoft.FSharp.Collections.SeqModule.ToArray(allObjects);

        // The key is a tuple, and tuples compare element by element: two objects both named Foo
        // are ordered by kind, so a subroutine (0) comes before a data type (3), and id settles
        // any remaining tie.
        Microsoft.FSharp.Core.FSharpFunc<ObjectReference, System.Tuple<string, int, int>> sortKey = FuncConvert.FromFunc((ObjectReference @ref) =>
        {
            string name = nameOf.Invoke(@ref);
            int tsOrder = typeSortOrder(@ref);
            int id = idOf(@ref);

            return new System.Tuple<string, int, int>(name, tsOrder, id);
        });

        // SortBy returns a new array, so the caller's sequence is left as it was.
        sortedObjects = Microsoft.FSharp.Collections.ArrayModule.SortBy(sortKey, sortedObjects);

        DenseGraph<ObjectReference> normalized = build(graph, sortedObjects);

        Microsoft.FSharp.Core.FSharpResult<
            ImmutableArray<int>,
            System.Tuple<ImmutableArray<int>, ImmutableArray<int>>
        > ranked = DenseGraph.rank(normalized);

        ImmutableArray<int> ids;

        // If ranking fails, the first array of the error tuple is used as the ids, so a map is
        // returned in both outcomes.
        if (ranked.IsOk)
        {
            ids = ranked.ResultValue;
        }
        else
        {
            System.Tuple<ImmutableArray<int>, ImmutableArray<int>> error = ranked.ErrorValue;

            ids = error.Item1;
        }

        Dictionary<ObjectReference, int> refToSortedId = new(normalized.SortedSymbols.Length);

        // Index i in SortedSymbols and index i in ids refer to the same symbol; because the map is
        // keyed by reference, a repeated symbol keeps the id from its last position.
        for (int i = 0; i < normalized.SortedSymbols.Length; i += 1)
        {
            refToSortedId[normalized.SortedSymbols[i]] = ids[i];
        }

        return refToSortedId;
    }

    /// <remarks>
    /// Maps an ObjectReference to its sortedId,
    /// returning Some(sortedId) if found, None if not in the map.
    /// </remarks>
    internal static FSharpOption<int> tryFindSortedId(Dictionary<ObjectReference, int> refToSortedId, ObjectReference @ref)
    {
        if (refToSortedId.TryGetValue(@ref, out int sortedId))
        {
            return FSharpOption<int>.Some(sortedId);
        }

        // null is the runtime form of F# None for FSharpOption.
        return null;
    }
}
