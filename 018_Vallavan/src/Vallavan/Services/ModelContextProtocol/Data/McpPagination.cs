namespace Vallavan.Services.ModelContextProtocol.Data
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Text.Json.Serialization;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;

  /// <summary>
  /// Defaults and limits applied to every MCP tool that accepts a PageOptions argument.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  [Microsoft.FSharp.Core.RequireQualifiedAccess]
  public static partial class McpPagination
  {
    /// <summary>
    /// Default number of results per page when the client does not specify a limit.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const int DefaultLimit = 200;

    /// <summary>
    /// Maximum number of results allowed per page.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const int MaxLimit = 500;

    /// <summary>
    /// Resolve the client's options into a concrete limit and offset.
    /// Uses the supplied default limit when the client gives none; the limit is
    /// clamped to 1..<see cref="MaxLimit"/> and the offset to at least 0.
    /// </summary>
    /// <param name="defaultLimit">Default limit applied when the client does not supply one.</param>
    /// <param name="options"><see cref="FSharpOption{PageOptions}"/> value with optional overrides.</param>
    /// <returns>A pair <c>(effectiveLimit, effectiveOffset)</c>.</returns>
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static PageWindow<int, int> resolveWith(int defaultLimit, FSharpOption<PageOptions> options)
    {
      // A missing options object is treated the same as one with neither limit nor offset, so both
      // fall back to their defaults.
      var opts = options is null ? new PageOptions(null, null) : options.Value;
      int requestedLimit = opts.Limit is FSharpOption<int> limit ? limit.Value : defaultLimit;
      // Capping before flooring means an oversized request gives MaxLimit and zero or negative
      // gives 1; for example 900 becomes 500 and -3 becomes 1, while an omitted limit with
      // defaultLimit 200 stays 200.
      int cappedLimit = Math.Min(MaxLimit, requestedLimit);
      // The floor of 1 applies even to the caller's defaultLimit, so resolveWith(0, None) still
      // yields a limit of 1.
      int effectiveLimit = Math.Max(1, cappedLimit);
      int requestedOffset = opts.Offset is FSharpOption<int> offset ? offset.Value : 0;
      // Negative offsets become 0; offsets past the end of the result set are not limited here.
      int effectiveOffset = Math.Max(0, requestedOffset);
      return new PageWindow<int, int>(effectiveLimit, effectiveOffset);
    }

    /// <summary>
    /// Resolve the client's options into a concrete limit and offset using the
    /// built-in <see cref="DefaultLimit"/>.
    /// </summary>
    /// <param name="options"><see cref="FSharpOption{PageOptions}"/> value with optional overrides.</param>
    /// <returns>A pair <c>(effectiveLimit, effectiveOffset)</c>.</returns>
    public static PageWindow<int, int> resolve(FSharpOption<PageOptions> options) => resolveWith(DefaultLimit, options);

    /// <summary>
    /// User-controlled paging knobs accepted by any tool that paginates its results.
    /// </summary>
    [Description("Paging options: limit the number of results and skip with offset.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PageOptions :
      IEquatable<PageOptions>, IStructuralEquatable, IComparable<PageOptions>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<int> limitValue;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<int> offsetValue;

      /// <summary>
      /// Optional maximum number of results to return (1..<see cref="MaxLimit"/>).
      /// Defaults to <see cref="DefaultLimit"/> when omitted.
      /// </summary>
      [Description("Optional: maximum number of results to return (up to 500).")]
      [JsonPropertyName("limit")]
      [JsonPropertyOrder(0)]
      [Range(1, MaxLimit)]
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<int> Limit => limitValue;

      /// <summary>
      /// Optional offset into the result set. Lets the client walk through paginated results
      /// across multiple calls. Defaults to 0.
      /// </summary>
      [Description("Optional: number of results to skip for paging. Default is 0.")]
      [JsonPropertyName("offset")]
      [JsonPropertyOrder(1)]
      [Range(0, int.MaxValue)]
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<int> Offset => offsetValue;

      [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(PageOptions))]
      public PageOptions(
        FSharpOption<int> limit,
        FSharpOption<int> offset) =>
        (this.limitValue, this.offsetValue) = (limit, offset);

      public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageOptions, string>>(
          new PrintfFormat<FSharpFunc<PageOptions, string>, Unit, string, string, PageOptions>("%+A")).Invoke(this);

      public int CompareTo(PageOptions obj)
      {
        if (obj is null)
        {
          return 1;
        }
        // Limit is the primary key and offset breaks ties, so ordering is by limit first.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(
          LanguagePrimitives.GenericComparer, limitValue, obj.limitValue);
        if (result != 0)
        {
          return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(
          LanguagePrimitives.GenericComparer, offsetValue, obj.offsetValue);
      }

      /// <summary>
      /// The cast throws for a non-PageOptions argument; a null argument reaches the typed overload
      /// and compares greater than null.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((PageOptions)obj);

      public int CompareTo(object obj, IComparer comp)
      {
        var other = (PageOptions)obj;
        if (other is null)
        {
          return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(
          comp, limitValue, other.limitValue);
        if (result != 0)
        {
          return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(
          comp, offsetValue, other.offsetValue);
      }

      /// <summary>
      /// Fields are mixed in reverse declaration order, offset first and then limit, so swapping
      /// the two values generally changes the hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int hash = 0;
        // Each step adds the constant -1640531527 plus the field hash to the seed shifted left 6
        // and right 2; the first step starts from a seed of 0, so it is just the constant plus the
        // offset hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, offsetValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, limitValue) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Uses the same generic comparer as the option equality in Equals, so equal instances hash
      /// equally.
      /// </summary>
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      public bool Equals(PageOptions obj, IEqualityComparer comp)
      {
        if (obj is null)
        {
          return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, limitValue, obj.limitValue)
          && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, offsetValue, obj.offsetValue);
      }

      public bool Equals(object obj, IEqualityComparer comp) =>
        obj is PageOptions other && Equals(other, comp);

      public bool Equals(PageOptions obj)
      {
        if (obj is null)
        {
          return false;
        }
        // Equals without a comparer uses ER semantics, the variant of F# generic equality that
        // differs from the comparer form only for floating-point NaN; with int options the two
        // agree.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(limitValue, obj.limitValue)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(offsetValue, obj.offsetValue);
      }

      public override bool Equals(object obj) => obj is PageOptions other && Equals(other);
    }

    /// <summary>
    /// Wire-level shape of a paginated response so MCP clients know how many results exist overall
    /// and how to request the next page.
    /// </summary>
    [Description("Pagination metadata for the result set.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PageResult :
      IEquatable<PageResult>, IStructuralEquatable, IComparable<PageResult>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int TotalCountValue;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int LimitValue;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int OffsetValue;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool HasMoreValue;

      /// <summary>Total number of items matching the query (ignoring pagination).</summary>
      [Description("Total number of items matching the query (before paging).")]
      [JsonPropertyName("totalCount")]
      [JsonPropertyOrder(0)]
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int TotalCount => TotalCountValue;

      /// <summary>The effective page size used for this page.</summary>
      [Description("The effective page size used for this result.")]
      [JsonPropertyName("limit")]
      [JsonPropertyOrder(1)]
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int Limit => LimitValue;

      /// <summary>The offset this page begins with.</summary>
      [Description("The effective offset this page starts at.")]
      [JsonPropertyName("offset")]
      [JsonPropertyOrder(2)]
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public int Offset => OffsetValue;

      /// <summary>True if there are more items after this page.</summary>
      [Description("Whether more results are available beyond the current page.")]
      [JsonPropertyName("hasMore")]
      [JsonPropertyOrder(3)]
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public bool HasMore => HasMoreValue;

      [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(PageResult))]
      public PageResult(int totalCount, int limit, int offset, bool hasMore) =>
        (this.TotalCountValue, this.LimitValue, this.OffsetValue, this.HasMoreValue) =
          (totalCount, limit, offset, hasMore);

      public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageResult, string>>(
          new PrintfFormat<FSharpFunc<PageResult, string>, Unit, string, string, PageResult>("%+A")).Invoke(this);

      /// <summary>
      /// A null argument always sorts this instance after it.
      /// </summary>
      public int CompareTo(PageResult obj)
      {
        if (obj is null)
        {
          return 1;
        }
        return McpPagination.ComparePageResults(this, obj, null);
      }

      public int CompareTo(object obj) => CompareTo((PageResult)obj);

      public int CompareTo(object obj, IComparer comp)
      {
        // The cast throws for an argument that is not a PageResult.
        var other = (PageResult)obj;
        return McpPagination.ComparePageResultsStructural(this, obj, other, null);
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        int hash = 0;
        // The hash mixes HasMore, Offset, Limit and TotalCount in that order, the reverse of
        // declaration, with the same step as in PageOptions.
        hash = -1640531527 + ((HasMoreValue ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (OffsetValue + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LimitValue + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (TotalCountValue + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Both Equals overloads compare all four fields directly and ignore the comparer argument.
      /// </summary>
      public bool Equals(PageResult obj, IEqualityComparer comp) =>
        obj is not null
        && TotalCountValue == obj.TotalCountValue
        && LimitValue == obj.LimitValue
        && OffsetValue == obj.OffsetValue
        && HasMoreValue == obj.HasMoreValue;

      public bool Equals(object obj, IEqualityComparer comp) =>
        obj is PageResult other && Equals(other, comp);

      public bool Equals(PageResult obj) =>
        obj is not null
        && TotalCountValue == obj.TotalCountValue
        && LimitValue == obj.LimitValue
        && OffsetValue == obj.OffsetValue
        && HasMoreValue == obj.HasMoreValue;

      public override bool Equals(object obj) => obj is PageResult other && Equals(other);
    }
  }
}
