/*
 * Converts between the wire enums used by the find-symbols tools and the index's own types, and
 * checks request filters before any query runs. The validators return F# Result values carrying
 * the message of the first failed check, so a bad request can be turned away early. The projection
 * helpers turn one query result into optional output parts: event roles, the field class, the
 * declared type and the signature. Per-symbol filtering goes through matchesVersionListFilter and
 * eventRoleAccepts; version matching builds one FSharpFunc matcher for each set criterion and asks
 * whether any tag of the parsed list satisfies it.
 */
namespace Vallavan.Services.ModelContextProtocol.Tools;

using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
using IdBounds = System.Tuple<Microsoft.FSharp.Core.FSharpOption<int>, Microsoft.FSharp.Core.FSharpOption<int>>;

/// <summary>
/// Helpers for the <c>FindSymbols</c> tools: wire-to-index enum mappings,
/// declaration-text projection and validation of the request filters.
/// </summary>
internal static class FindSymbolsHelpers
{
    /// <summary>Map the wire symbol kind onto the index's <see cref="SymbolKind"/>;
    /// <c>Any</c> maps to <c>None</c> (no kind constraint).</summary>
    internal static FSharpOption<SymbolKind> symbolKindOfMcp(McpSymbolKind k)
    {
        // F# None is null in C#, so Any returns null and adds no kind constraint. An enum value
        // outside the listed members, such as an integer cast to McpSymbolKind, throws
        // ArgumentOutOfRangeException instead of falling back to no constraint.
        return k switch
        {
            McpSymbolKind.Any            => null,
            McpSymbolKind.Codeunit       => FSharpOption<SymbolKind>.Some(SymbolKind.Codeunit),
            McpSymbolKind.Table          => FSharpOption<SymbolKind>.Some(SymbolKind.Table),
            McpSymbolKind.Form           => FSharpOption<SymbolKind>.Some(SymbolKind.Form),
            McpSymbolKind.Page           => FSharpOption<SymbolKind>.Some(SymbolKind.Page),
            McpSymbolKind.Report         => FSharpOption<SymbolKind>.Some(SymbolKind.Report),
            McpSymbolKind.MenuSuite      => FSharpOption<SymbolKind>.Some(SymbolKind.MenuSuite),
            McpSymbolKind.Query          => FSharpOption<SymbolKind>.Some(SymbolKind.Query),
            McpSymbolKind.XmlPort        => FSharpOption<SymbolKind>.Some(SymbolKind.XmlPort),
            McpSymbolKind.Dataport       => FSharpOption<SymbolKind>.Some(SymbolKind.Dataport),
            McpSymbolKind.Variable       => FSharpOption<SymbolKind>.Some(SymbolKind.Variable),
            McpSymbolKind.Parameter      => FSharpOption<SymbolKind>.Some(SymbolKind.Parameter),
            McpSymbolKind.Procedure      => FSharpOption<SymbolKind>.Some(SymbolKind.Procedure),
            McpSymbolKind.Event          => FSharpOption<SymbolKind>.Some(SymbolKind.Event),
            McpSymbolKind.Trigger        => FSharpOption<SymbolKind>.Some(SymbolKind.Trigger),
            McpSymbolKind.Field          => FSharpOption<SymbolKind>.Some(SymbolKind.Field),
            McpSymbolKind.Key            => FSharpOption<SymbolKind>.Some(SymbolKind.Key),
            McpSymbolKind.FieldGroup     => FSharpOption<SymbolKind>.Some(SymbolKind.FieldGroup),
            McpSymbolKind.Property       => FSharpOption<SymbolKind>.Some(SymbolKind.Property),
            McpSymbolKind.RequestPage    => FSharpOption<SymbolKind>.Some(SymbolKind.RequestPage),
            McpSymbolKind.DataItem       => FSharpOption<SymbolKind>.Some(SymbolKind.DataItem),
            McpSymbolKind.Column         => FSharpOption<SymbolKind>.Some(SymbolKind.Column),
            McpSymbolKind.Control        => FSharpOption<SymbolKind>.Some(SymbolKind.Control),
            McpSymbolKind.Action         => FSharpOption<SymbolKind>.Some(SymbolKind.Action),
            McpSymbolKind.Area           => FSharpOption<SymbolKind>.Some(SymbolKind.Area),
            McpSymbolKind.Section        => FSharpOption<SymbolKind>.Some(SymbolKind.Section),
            McpSymbolKind.RequestForm    => FSharpOption<SymbolKind>.Some(SymbolKind.RequestForm),
            McpSymbolKind.TableElement   => FSharpOption<SymbolKind>.Some(SymbolKind.TableElement),
            McpSymbolKind.TextElement    => FSharpOption<SymbolKind>.Some(SymbolKind.TextElement),
            McpSymbolKind.FieldElement   => FSharpOption<SymbolKind>.Some(SymbolKind.FieldElement),
            McpSymbolKind.TextAttribute  => FSharpOption<SymbolKind>.Some(SymbolKind.TextAttribute),
            McpSymbolKind.FieldAttribute => FSharpOption<SymbolKind>.Some(SymbolKind.FieldAttribute),
            _ => throw new ArgumentOutOfRangeException(nameof(k)),
        };
    }

    /// <summary>Reverse mapping: render the index's <see cref="SymbolKind"/>
    /// back to the wire enum.</summary>
    internal static McpSymbolKind mcpKindOfSymbol(SymbolKind k)
    {
        // Switches on the integer union tag, so it depends on SymbolKindTags matching the
        // declaration order of SymbolKind; if SymbolKind's cases are reordered or extended, those
        // constants must be updated too.
        switch (k.Tag)
        {
            case SymbolKindTags.Table:          return McpSymbolKind.Table;
            case SymbolKindTags.Form:           return McpSymbolKind.Form;
            case SymbolKindTags.Page:           return McpSymbolKind.Page;
            case SymbolKindTags.Report:         return McpSymbolKind.Report;
            case SymbolKindTags.MenuSuite:      return McpSymbolKind.MenuSuite;
            case SymbolKindTags.Query:          return McpSymbolKind.Query;
            case SymbolKindTags.XmlPort:        return McpSymbolKind.XmlPort;
            case SymbolKindTags.Dataport:       return McpSymbolKind.Dataport;
            case SymbolKindTags.Variable:       return McpSymbolKind.Variable;
            case SymbolKindTags.Parameter:      return McpSymbolKind.Parameter;
            case SymbolKindTags.Procedure:      return McpSymbolKind.Procedure;
            case SymbolKindTags.Event:          return McpSymbolKind.Event;
            case SymbolKindTags.Trigger:        return McpSymbolKind.Trigger;
            case SymbolKindTags.Field:          return McpSymbolKind.Field;
            case SymbolKindTags.Key:            return McpSymbolKind.Key;
            case SymbolKindTags.FieldGroup:     return McpSymbolKind.FieldGroup;
            case SymbolKindTags.Property:       return McpSymbolKind.Property;
            case SymbolKindTags.RequestPage:    return McpSymbolKind.RequestPage;
            case SymbolKindTags.DataItem:       return McpSymbolKind.DataItem;
            case SymbolKindTags.Column:         return McpSymbolKind.Column;
            case SymbolKindTags.Control:        return McpSymbolKind.Control;
            case SymbolKindTags.Action:         return McpSymbolKind.Action;
            case SymbolKindTags.Area:           return McpSymbolKind.Area;
            case SymbolKindTags.Section:        return McpSymbolKind.Section;
            case SymbolKindTags.RequestForm:    return McpSymbolKind.RequestForm;
            case SymbolKindTags.TableElement:   return McpSymbolKind.TableElement;
            case SymbolKindTags.TextElement:    return McpSymbolKind.TextElement;
            case SymbolKindTags.FieldElement:   return McpSymbolKind.FieldElement;
            case SymbolKindTags.TextAttribute:  return McpSymbolKind.TextAttribute;
            case SymbolKindTags.FieldAttribute: return McpSymbolKind.FieldAttribute;
            // Codeunit shares the default arm, so a tag outside 0–30 comes back as Codeunit rather
            // than throwing.
            case SymbolKindTags.Codeunit:
            default:
                return McpSymbolKind.Codeunit;
        }
    }

    /// <summary>Event roles of a procedure symbol: <c>[Publisher]</c>, <c>[Subscriber]</c>
    /// or <c>[Publisher; Subscriber]</c>; <c>None</c> for other kinds and for
    /// procedures that carry neither flag.</summary>
    internal static FSharpOption<FSharpList<McpEventRole>> eventRolesOf(SymbolsQuery.SymbolsQueryResult r)
    {
        // Only procedure results can carry event roles; every other kind, Event included, yields
        // None.
        if (!r.kind.IsProcedure)
        {
            return null;
        }

        bool isPublisher = r.flags.isEventPublisher;
        bool isSubscriber = r.flags.isEventSubscriber;
        // A procedure with neither flag returns None rather than an empty list, so callers never
        // see Some [].
        if (!isPublisher && !isSubscriber)
        {
            return null;
        }

        // Publisher is added before Subscriber, so a procedure with both flags always yields
        // [Publisher; Subscriber] in that order.
        var roles = new List<McpEventRole>();
        if (isPublisher)
        {
            roles.Add(McpEventRole.Publisher);
        }
        if (isSubscriber)
        {
            roles.Add(McpEventRole.Subscriber);
        }
        // ListModule.OfSeq builds an immutable F# list from the temporary List.
        return FSharpOption<FSharpList<McpEventRole>>.Some(ListModule.OfSeq(roles));
    }

    /// <summary>Pull the <c>FieldClass</c> token off a field node —
    /// <c>Some FlowField</c> / <c>Some FlowFilter</c> (case-insensitive),
    /// <c>None</c> for anything else.</summary>
    internal static FSharpOption<SymbolMcpData.McpFieldClass> fieldClassOf(ObjectIndexNode.FieldIndexNode<Unit> field)
    {
        // A null option here means the field node has no FieldClass value, which is reported as
        // None.
        FSharpOption<string> fieldClass = IndexExtensions.getNestedValueOrDefault<Unit>(field, "FieldClass");
        if (fieldClass == null)
        {
            return null;
        }
        // The comparison ignores case, so "flowfield" gives FlowField. Any other text, for example
        // "Normal", falls through to None, the same result as a field with no FieldClass at all.
        if (string.Equals(fieldClass.Value, "FlowField", StringComparison.OrdinalIgnoreCase))
        {
            return FSharpOption<SymbolMcpData.McpFieldClass>.Some(SymbolMcpData.McpFieldClass.FlowField);
        }
        if (string.Equals(fieldClass.Value, "FlowFilter", StringComparison.OrdinalIgnoreCase))
        {
            return FSharpOption<SymbolMcpData.McpFieldClass>.Some(SymbolMcpData.McpFieldClass.FlowFilter);
        }
        return null;
    }

    /// <summary><c>(declType, fieldClass, signature)</c>: <c>declType</c> and
    /// <c>fieldClass</c> populate on field declarations; <c>signature</c>
    /// populates on procedure and event declarations when
    /// <paramref name="includeSignatures"/> is set.</summary>
    internal static Tuple<FSharpOption<string>, FSharpOption<SymbolMcpData.McpFieldClass>, FSharpOption<string>> declarationText(
        bool includeSignatures,
        FSharpValueOption<SymbolsQuery.SymbolDeclaration> declaration)
    {
        // The declaration is a struct ValueOption, so IsSome is tested directly instead of
        // comparing against null.
        if (declaration.IsSome)
        {
            SymbolsQuery.SymbolDeclaration item = declaration.Item;
            // A procedure or event with includeSignatures off skips its inner block and reaches
            // the all-None tuple at the end.
            if (item is SymbolsQuery.SymbolDeclaration.Procedure procedure)
            {
                if (includeSignatures)
                {
                    ObjectIndexNode.ProcedureIndexNode<Unit> node = procedure.Item;
                    return new Tuple<FSharpOption<string>, FSharpOption<SymbolMcpData.McpFieldClass>, FSharpOption<string>>(
                        null,
                        null,
                        FSharpOption<string>.Some(McpDeclarationText.signature<Unit>(node.Parameters, node.ReturnIdentifier, node.ReturnType)));
                }
            }
            else if (item is SymbolsQuery.SymbolDeclaration.Event evt)
            {
                if (includeSignatures)
                {
                    // Events have no return value, so null (None) is passed for both the return
                    // identifier and the return type.
                    ObjectIndexNode.EventIndexNode<Unit> node = evt.Item;
                    return new Tuple<FSharpOption<string>, FSharpOption<SymbolMcpData.McpFieldClass>, FSharpOption<string>>(
                        null,
                        null,
                        FSharpOption<string>.Some(McpDeclarationText.signature<Unit>(node.Parameters, null, null)));
                }
            }
            else
            {
                // Anything other than Procedure or Event is cast straight to Field. A
                // SymbolDeclaration case outside these three would throw InvalidCastException
                // here.
                ObjectIndexNode.FieldIndexNode<Unit> field = ((SymbolsQuery.SymbolDeclaration.Field)item).Item;
                // Field data ignores includeSignatures: the type text and field class are filled
                // whenever the declaration is a field.
                return new Tuple<FSharpOption<string>, FSharpOption<SymbolMcpData.McpFieldClass>, FSharpOption<string>>(
                    FSharpOption<string>.Some(McpDeclarationText.fieldType(field.Type)),
                    fieldClassOf(field),
                    null);
            }
        }

        // Reached when there is no declaration, or for a procedure or event when signatures are
        // not requested.
        return new Tuple<FSharpOption<string>, FSharpOption<SymbolMcpData.McpFieldClass>, FSharpOption<string>>(null, null, null);
    }

    /// <summary>Map the wire tag shape onto the version-list <c>TagShape</c>.</summary>
    internal static VersionList.TagShape tagShapeOfMcp(SymbolMcpData.McpVersionListTagShape s)
    {
        // Mirrors symbolKindOfMcp for tag shapes and throws on an undefined wire value.
        // ShapeMatcher calls it once for every tag it tests.
        return s switch
        {
            SymbolMcpData.McpVersionListTagShape.Base         => VersionList.TagShape.Base,
            SymbolMcpData.McpVersionListTagShape.OtherProduct => VersionList.TagShape.OtherProduct,
            SymbolMcpData.McpVersionListTagShape.AddOn        => VersionList.TagShape.AddOn,
            SymbolMcpData.McpVersionListTagShape.Customer     => VersionList.TagShape.Customer,
            SymbolMcpData.McpVersionListTagShape.Unknown      => VersionList.TagShape.Unknown,
            _ => throw new ArgumentOutOfRangeException(nameof(s)),
        };
    }

    /// <summary>Validate the <c>objectIdRanges</c> argument: each range is an
    /// inclusive ID interval whose bounds are optional, but a range with
    /// neither bound, a negative bound or a start above the end is rejected.
    /// A missing list yields <c>Ok []</c>; an empty list is an error.</summary>
    internal static FSharpResult<FSharpList<IdBounds>, string> validateObjectIdRanges(
        FSharpOption<FSharpList<SymbolMcpData.ObjectIdRange>> ranges)
    {
        // A missing argument is kept apart from an explicit empty list: the first gives Ok with no
        // bounds, the second is an error.
        if (ranges == null)
        {
            return FSharpResult<FSharpList<IdBounds>, string>.NewOk(FSharpList<IdBounds>.Empty);
        }
        if (ranges.Value.IsEmpty)
        {
            return FSharpResult<FSharpList<IdBounds>, string>.NewError("objectIdRanges must contain at least one range.");
        }
        // Begins with an empty accumulator; CollectObjectIdRanges keeps the input order in its
        // result.
        return CollectObjectIdRanges(FSharpList<IdBounds>.Empty, ranges.Value);
    }

    /// <summary>Validate the versionList wire filter: at least one criterion
    /// must be set, the product token must be a 3-letter prefix, and the
    /// country token must be a known country code. A missing filter yields
    /// <c>Ok None</c>.</summary>
    internal static FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string> validateVersionListFilter(
        FSharpOption<SymbolMcpData.VersionListFilter> f)
    {
        if (f == null)
        {
            return FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string>.NewOk(null);
        }

        SymbolMcpData.VersionListFilter filter = f.Value;
        // All four criteria are options, and null means the criterion is unset; a filter with none
        // set would match trivially, so it is rejected.
        if (filter.Tag == null && filter.Product == null && filter.Country == null && filter.Shape == null)
        {
            return FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string>.NewError(
                "versionList filter needs at least one criterion (tag, product, country, or shape).");
        }

        FSharpOption<string> product = filter.Product;
        // Only the length is checked: "12A" passes and "AB" fails; letters and case are not
        // enforced here.
        if (product != null && product.Value.Length != 3)
        {
            return FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string>.NewError(
                string.Concat("versionList product must be a 3-letter prefix (got \"", product.Value, "\")."));
        }

        FSharpOption<string> country = filter.Country;
        // The code is upper-cased only for the lookup, so "de" is checked as "DE". The filter
        // keeps the caller's casing, which CountryMatcher later compares without regard to case.
        if (country != null && !VersionList.knownCountryCodes.Contains(country.Value.ToUpperInvariant()))
        {
            return FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string>.NewError(
                string.Concat("versionList country \"", country.Value, "\" is not a known NAV country code (ISO 3166-1 alpha-2, plus W1 and UK)."));
        }

        // The accepted filter is returned unchanged, wrapped in Some.
        return FSharpResult<FSharpOption<SymbolMcpData.VersionListFilter>, string>.NewOk(
            FSharpOption<SymbolMcpData.VersionListFilter>.Some(filter));
    }

    /// <summary>Whether the role list contains the wanted role.</summary>
    internal static bool ContainsEventRole(McpEventRole wanted, FSharpList<McpEventRole> roles)
    {
        // A linear scan of the F# list that stops at the first equal role.
        foreach (McpEventRole role in roles)
        {
            if (wanted == role)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>A symbol without a version list matches no version-list filter.</summary>
    internal static bool matchesVersionListFilter(
        SymbolMcpData.VersionListFilter f,
        FSharpOption<VersionList.ParsedVersionList> versionList) =>
        versionList != null && MatchesVersionFilter(f, versionList);

    /// <summary>
    /// No role filter accepts every symbol; a role filter accepts only procedures with that role,
    /// and Either accepts publishers and subscribers alike.
    /// </summary>
    internal static bool eventRoleAccepts(FSharpOption<McpEventRole> filter, FSharpOption<FSharpList<McpEventRole>> roles)
    {
        // With no role filter, every symbol passes, non-procedures included.
        if (filter == null)
            return true;
        // Roles are None for non-procedures and for procedures with neither flag, so any role
        // filter rejects them.
        if (roles == null)
            return false;
        // Either accepts a symbol with at least one role. For example, roles [Subscriber] pass
        // Either and Subscriber but fail Publisher.
        return filter.Value == McpEventRole.Either
            ? ContainsEventRole(McpEventRole.Publisher, roles.Value) || ContainsEventRole(McpEventRole.Subscriber, roles.Value)
            : ContainsEventRole(filter.Value, roles.Value);
    }

    /// <summary>True iff every set criterion of the filter is met by at least
    /// one tag of the version list.</summary>
    internal static bool MatchesVersionFilter(
        SymbolMcpData.VersionListFilter f,
        FSharpOption<VersionList.ParsedVersionList> versionList)
    {
        // Value needs Some; matchesVersionListFilter checks for None before it calls here, while a
        // direct call with None throws NullReferenceException.
        VersionList.ParsedVersionList list = versionList.Value;

        // Each criterion scans the tags on its own, so different tags may satisfy different
        // criteria. Product "NAV" can match one tag and country "DE" another, and the list still
        // matches.
        bool tagMatches = f.Tag == null
            || ListModule.Exists(new RawTagMatcher(f.Tag.Value), list.Tags);
        bool productMatches = f.Product == null
            || ListModule.Exists(new ProductMatcher(f.Product.Value), list.Tags);
        bool countryMatches = f.Country == null
            || ListModule.Exists(new CountryMatcher(f.Country.Value), list.Tags);
        bool shapeMatches = f.Shape == null
            || ListModule.Exists(new ShapeMatcher(f.Shape.Value), list.Tags);

        // Criteria are combined with AND; each unset criterion counts as true.
        return tagMatches && productMatches && countryMatches && shapeMatches;
    }

    /// <summary>Check each range in turn and collect its bounds; the first
    /// invalid range ends the walk with an explanatory message.</summary>
    internal static FSharpResult<FSharpList<IdBounds>, string> CollectObjectIdRanges(
        FSharpList<IdBounds> acc,
        FSharpList<SymbolMcpData.ObjectIdRange> ranges)
    {
        // Checks run in a fixed order: missing bounds, then start above end, then negative start,
        // then negative end. So start -5 with end -10 reports "greater than" and not the negative
        // start.
        foreach (SymbolMcpData.ObjectIdRange range in ranges)
        {
            FSharpOption<int> start = range.StartId;
            FSharpOption<int> end = range.EndId;

            if (start == null && end == null)
            {
                return FSharpResult<FSharpList<IdBounds>, string>.NewError("objectIdRanges: a range needs a start or an end bound.");
            }
            // A one-sided range skips this comparison and is checked only for a negative bound.
            if (start != null && end != null && start.Value > end.Value)
            {
                return FSharpResult<FSharpList<IdBounds>, string>.NewError(
                    $"objectIdRanges: start {start.Value} is greater than end {end.Value}.");
            }
            if (start != null && start.Value < 0)
            {
                return FSharpResult<FSharpList<IdBounds>, string>.NewError(
                    $"objectIdRanges: start must not be negative (got {start.Value}).");
            }
            if (end != null && end.Value < 0)
            {
                return FSharpResult<FSharpList<IdBounds>, string>.NewError(
                    $"objectIdRanges: end must not be negative (got {end.Value}).");
            }

            // Cons prepends in O(1), so the accumulator holds the ranges in reverse order.
            acc = FSharpList<IdBounds>.Cons(new IdBounds(start, end), acc);
        }

        // Reversing restores the input order: ranges A then B build [B; A], and the result is [A;
        // B]. Entries already in acc must be in reverse order so that they come out first.
        return FSharpResult<FSharpList<IdBounds>, string>.NewOk(ListModule.Reverse(acc));
    }

    /// <summary>Matches a tag whose raw text equals the expected text exactly.</summary>
    internal sealed class RawTagMatcher : FSharpFunc<VersionList.VersionTag, bool>
    {
        /// <summary>
        /// The exact text to compare, set once by the constructor.
        /// </summary>
        public string Expected;

        internal RawTagMatcher(string expected)
        {
            Expected = expected;
        }

        /// <summary>
        /// ListModule.Exists calls Invoke once for each tag until one returns true.
        /// </summary>
        public override bool Invoke(VersionList.VersionTag tag)
        {
            // Ordinal comparison is case-sensitive, unlike the product and country matchers, so
            // "navw17.00" does not match "NAVW17.00".
            return string.Equals(tag.Raw, Expected, StringComparison.Ordinal);
        }
    }

    /// <summary>Matches a tag whose product equals the given product, ignoring case.</summary>
    internal sealed class ProductMatcher : FSharpFunc<VersionList.VersionTag, bool>
    {
        /// <summary>
        /// Holds the filter's product exactly as given; validation checked only its length.
        /// </summary>
        public string Product;

        internal ProductMatcher(string product)
        {
            Product = product;
        }

        public override bool Invoke(VersionList.VersionTag tag)
        {
            FSharpOption<string> product = tag.Product;
            // A tag without a parsed product never matches a product filter.
            if (product == null)
            {
                return false;
            }
            // Ignoring case, filter "nav" matches a tag whose product is "NAV".
            return string.Equals(product.Value, Product, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Matches a tag whose country equals the given country, ignoring case.</summary>
    internal sealed class CountryMatcher : FSharpFunc<VersionList.VersionTag, bool>
    {
        /// <summary>
        /// Holds the caller's country text; validation upper-cased only a copy for the known-code
        /// check.
        /// </summary>
        public string Country;

        internal CountryMatcher(string country)
        {
            Country = country;
        }

        public override bool Invoke(VersionList.VersionTag tag)
        {
            FSharpOption<string> country = tag.Country;
            // A tag without a country never matches a country filter.
            if (country == null)
            {
                return false;
            }
            // Ignoring case, so filter "de" matches a tag country "DE".
            return string.Equals(country.Value, Country, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Matches a tag of the given shape.</summary>
    internal sealed class ShapeMatcher : FSharpFunc<VersionList.VersionTag, bool>
    {
        /// <summary>
        /// The wire shape, converted to the index shape each time Invoke runs.
        /// </summary>
        public SymbolMcpData.McpVersionListTagShape Shape;

        internal ShapeMatcher(SymbolMcpData.McpVersionListTagShape shape)
        {
            Shape = shape;
        }

        public override bool Invoke(VersionList.VersionTag tag)
        {
            // Calls tagShapeOfMcp for each tag, so an undefined wire shape throws here during
            // matching, not during validation.
            return tag.Shape.Equals(tagShapeOfMcp(Shape));
        }
    }
}

/// <summary>The case tags of Vallavan.Index.SymbolKind, in its declaration order, for switches on SymbolKind.Tag.</summary>
internal static class SymbolKindTags
{
    /// <summary>
    /// Each value must equal the tag number of the same SymbolKind case, counting from Codeunit at
    /// 0 in declaration order; mcpKindOfSymbol reads the kind correctly only if they match.
    /// </summary>
    internal const int Codeunit = 0, Table = 1, Form = 2, Page = 3, Report = 4, MenuSuite = 5, Query = 6, XmlPort = 7, Dataport = 8,
        Variable = 9, Parameter = 10, Procedure = 11, Event = 12, Trigger = 13, Field = 14, Key = 15, FieldGroup = 16, Property = 17,
        RequestPage = 18, DataItem = 19, Column = 20, Control = 21, Action = 22, Area = 23, Section = 24, RequestForm = 25,
        TableElement = 26, TextElement = 27, FieldElement = 28, TextAttribute = 29, FieldAttribute = 30;
}
