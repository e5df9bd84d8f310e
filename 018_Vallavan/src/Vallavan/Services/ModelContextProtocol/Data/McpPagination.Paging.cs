using System.Linq;
using Microsoft.FSharp.Collections;

namespace Vallavan.Services.ModelContextProtocol.Data
{
  public static partial class McpPagination
  {
    /// <summary>Orders page results by total count, limit, offset, then hasMore (false first).</summary>
    internal static int ComparePageResults(PageResult @this, PageResult obj, Microsoft.FSharp.Core.Unit _)
    {
      int c = @this.TotalCountValue.CompareTo(obj.TotalCountValue);
      if (c != 0) return c;
      c = @this.LimitValue.CompareTo(obj.LimitValue);
      if (c != 0) return c;
      c = @this.OffsetValue.CompareTo(obj.OffsetValue);
      return c != 0 ? c : @this.HasMoreValue.CompareTo(obj.HasMoreValue);
    }

    internal static int ComparePageResultsStructural(PageResult @this, object obj, PageResult other, Microsoft.FSharp.Core.Unit _) =>
      other is null ? 1 : ComparePageResults(@this, other, null);

    /// <summary>The items of one page: skip offset, then take at most limit.</summary>
    public static FSharpList<T> apply<T>(int limit, int offset, FSharpList<T> items) =>
      ListModule.OfSeq(items.Skip(System.Math.Max(offset, 0)).Take(System.Math.Max(limit, 0)));

    /// <summary>The pagination block of a page over total items; hasMore when items remain after it.</summary>
    public static PageResult result(int total, int limit, int offset) =>
      new PageResult(total, limit, offset, System.Math.Max(offset, 0) + System.Math.Max(limit, 0) < total);
  }
}
