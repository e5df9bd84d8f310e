using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    public static partial class ObjectDependencyMcpData
    {
        /// <summary>Orders results by pagination, direction, dependencies, then reachability.</summary>
        internal static int CompareResults(FindObjectDependenciesResult @this, FindObjectDependenciesResult obj, Unit _) =>
            CompareResultsWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

        internal static int CompareResultsWithComparer(IComparer comp, FindObjectDependenciesResult @this, object obj, FindObjectDependenciesResult other, Unit _)
        {
            if (other is null)
                return 1;
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.pagination, other.pagination);
            if (c != 0) return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.direction, other.direction);
            if (c != 0) return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.dependencies, other.dependencies);
            if (c != 0) return c;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.reachability, other.reachability);
        }
    }
}
