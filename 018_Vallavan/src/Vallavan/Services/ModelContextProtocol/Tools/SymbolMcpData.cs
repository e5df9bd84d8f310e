/*
 * Declares the data contract for a symbol-search tool over C/AL objects: the request shape, its
 * nested filters, the enums it accepts, and the records the result is returned in. The code holds
 * no logic. Attributes decide each member's JSON name and order, its string enum spelling, and the
 * description text attached to it. Every optional input and output is an FSharpOption, so leaving
 * a value out means "not given". The per-property descriptions record the rules that the search
 * and paging code is expected to honour.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
using static Vallavan.Services.ModelContextProtocol.Data.McpPagination;

namespace Vallavan.Services.ModelContextProtocol.Tools;

[RequireQualifiedAccess]
public static partial class SymbolMcpData
{
    /// <summary>
    /// The default page size that the Request paging description quotes as "Default limit 75". F#'s
    /// Literal attribute marks it as a compile-time constant. If this value changes, the
    /// description text must be edited by hand to match.
    /// </summary>
    [Literal]
    public const int DefaultLimit = 75;

    /// <summary>
    /// Both bounds are inclusive and each may be omitted independently. For example, {start: 50000,
    /// end: 50999} keeps IDs 50000 through 50999, and {start: N, end: N} selects one object. The
    /// DynamicDependency on the constructor keeps this record's fields and properties from being
    /// trimmed away, because JSON serialization reaches them only by reflection.
    /// </summary>
    [Description("Inclusive object-ID range. C/AL object IDs are the numeric catalog key; omit a bound for an open-ended range.")]
    [method: DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIdRange))]
    public sealed record ObjectIdRange(
        [property: JsonPropertyOrder(0), JsonPropertyName("start"), Description("Inclusive lower bound. Omitted = unbounded.")] FSharpOption<int>? StartId,
        [property: JsonPropertyOrder(1), JsonPropertyName("end"), Description("Inclusive upper bound. Omitted = unbounded.")] FSharpOption<int>? EndId);

    /// <summary>
    /// All four criteria are optional and must all hold. Each criterion is checked against the
    /// object's tags on its own, so Product can be met by one tag and Country by another. Tag is
    /// compared exactly, while Product compares only the three-letter prefix and ignores case. The
    /// Country description says unknown codes are rejected rather than silently matching nothing.
    /// </summary>
    [Description("Structured filter over the C/AL 'Version List' object property.")]
    [method: DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VersionListFilter))]
    public sealed record VersionListFilter(
        [property: JsonPropertyOrder(0), JsonPropertyName("tag"), Description("Optional: the object must have a tag exactly equal to this (ordinal, case-sensitive), e.g. \"NAVW15.00\" or \"ABC00\".")] FSharpOption<string>? Tag,
        [property: JsonPropertyOrder(1), JsonPropertyName("product"), Description("Optional: the object must have a tag whose 3-letter product prefix equals this (case-insensitive), e.g. \"BAM\" for an add-on or \"NAV\" for a base tag.")] FSharpOption<string>? Product,
        [property: JsonPropertyOrder(2), JsonPropertyName("country"), Description("Optional: the object must have a tag carrying this country/localization code. ISO 3166-1 alpha-2, plus NAV's \"W1\" (worldwide) and \"UK\" alias — e.g. \"W1\", \"US\", \"DK\". Unknown codes are rejected.")] FSharpOption<string>? Country,
        [property: JsonPropertyOrder(3), JsonPropertyName("shape"), Description("Optional: the object must have a tag of this shape.")] FSharpOption<McpVersionListTagShape>? Shape);

    [Description("Request to search for symbols in C/AL objects.")]
    [method: DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Request))]
    public sealed partial record Request(
        [property: JsonPropertyOrder(0), JsonPropertyName("queryRegex"), Description("Case-insensitive RE2 regular expression matched against C/AL object names AND member names. Not auto-anchored — omit ^ / $ for substring matching: \"Cust\" (substring anywhere in the name), \"^Sales\" (prefix), \"^Customer$\" (exact name). Escape metacharacters to match them literally: \"Sales-Post \\(Yes/No\\)\". \".*\" matches every name (the catalog dump, bounded by paging).")] string QueryRegex,
        [property: JsonPropertyOrder(1), JsonPropertyName("objectIdRanges"), Description("Optional: restrict to objects whose numeric ID falls in one of these inclusive ranges, e.g. {start: 50000, end: 50999} for a custom range. A single object is {start: N, end: N}; omit start or end for an open-ended range. Applies to object headers and their members.")] FSharpOption<FSharpList<ObjectIdRange>>? ObjectIdRanges,
        [property: JsonPropertyOrder(2), JsonPropertyName("kinds"), ExcludedEnumValues(new[] { McpSymbolKind.Variable, McpSymbolKind.Parameter, McpSymbolKind.FieldGroup, McpSymbolKind.RequestPage, McpSymbolKind.RequestForm, McpSymbolKind.DataItem, McpSymbolKind.Column, McpSymbolKind.Control, McpSymbolKind.Action, McpSymbolKind.Area, McpSymbolKind.Section, McpSymbolKind.TableElement, McpSymbolKind.TextElement, McpSymbolKind.FieldElement, McpSymbolKind.TextAttribute, McpSymbolKind.FieldAttribute }), Description("Optional: Restrict results to symbols of these kinds.")] FSharpOption<FSharpList<McpSymbolKind>>? Kinds,
        [property: JsonPropertyOrder(3), JsonPropertyName("objectsRegex"), Description("Optional: Restrict to symbols inside objects whose name matches this case-insensitive RE2 regular expression, e.g. \"^Sales-Post$\". Scopes a member search without changing what 'queryRegex' matches.")] FSharpOption<string>? ObjectsRegex,
        [property: JsonPropertyOrder(5), JsonPropertyName("versionList"), Description("Optional: structured filter over the C/AL 'Version List' object property (the comma-delimited tag string every object carries). Each criterion must be satisfied by at least one tag; different criteria may be satisfied by different tags. ANDs with queryRegex, objectsRegex, kinds, and objectIdRanges.")] FSharpOption<VersionListFilter>? VersionList,
        [property: JsonPropertyOrder(6), JsonPropertyName("includeVersionList"), Description("Optional: when true, object results carry the raw 'Version List' property string. Default is false.")] FSharpOption<bool>? IncludeVersionList,
        [property: JsonPropertyOrder(7), JsonPropertyName("paging"), Description("Optional: paging options (limit up to 500 and offset). Default limit 75.")] FSharpOption<PageOptions>? Paging,
        [property: JsonPropertyOrder(8), JsonPropertyName("eventRole"), Description("Optional: restrict results to procedures in this event role. Publishers ([Integration], [Business]) and subscribers ([EventSubscriber]) are Procedure-kind, so 'kinds' cannot select them — the 'event' kind is the unrelated C/AL EVENT handler declaration. Symbols with no role are excluded.")] FSharpOption<McpEventRole>? EventRole,
        [property: JsonPropertyOrder(9), JsonPropertyName("level"), Description("Optional: 'metrics' returns the count alone — 'pagination.totalCount' with an empty 'results', at a size that does not grow with the match; 'full' (the default) returns the page. Read the count first when the pattern could match widely.")] FSharpOption<McpSymbolsLevel>? Level,
        [property: JsonPropertyOrder(10), JsonPropertyName("includeSignatures"), Description("Optional: when true, procedure and event results carry 'signature'. Default is false.")] FSharpOption<bool>? IncludeSignatures);

    /// <summary>
    /// The classification a tag is given when it is filtered by Shape. Values travel as the
    /// camelCase strings from JsonStringEnumMemberName, not as their numbers. The numbers are
    /// explicit and start at 0, so renaming a member changes neither its wire name nor its value.
    /// </summary>
    [Description("Shape of a C/AL version-list tag.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum McpVersionListTagShape
    {
        /// <summary>
        /// The product, country and version parts laid out in this description are what the Product
        /// and Country filters in VersionListFilter read.
        /// </summary>
        [Description("Base NAV tag, e.g. NAVW15.00 (product + country + version).")]
        [JsonStringEnumMemberName("base")]
        Base = 0,
        /// <summary>
        /// A tag with the same layout as Base but a product prefix other than NAV, as the example
        /// shows.
        /// </summary>
        [Description("Non-NAV product tag, e.g. CPOW12.01.")]
        [JsonStringEnumMemberName("otherProduct")]
        OtherProduct = 1,
        /// <summary>
        /// An add-on tag names a solution center where a base tag names a country, so a Country
        /// filter is not expected to match it.
        /// </summary>
        [Description("Add-on tag, e.g. BAMCTI01 (add-on product + solution center + version).")]
        [JsonStringEnumMemberName("addOn")]
        AddOn = 2,
        /// <summary>
        /// Short customization marks such as ABC00 fall here. The Tag filter example uses this same
        /// value.
        /// </summary>
        [Description("Customer tag, e.g. ABC00 — the partner/customer customization mark.")]
        [JsonStringEnumMemberName("customer")]
        Customer = 3,
        /// <summary>
        /// The catch-all for tags that fit none of the four documented layouts. The description
        /// says such tags are kept verbatim.
        /// </summary>
        [Description("Anything not matching the documented shapes (kept verbatim).")]
        [JsonStringEnumMemberName("unknown")]
        Unknown = 4
    }

    /// <summary>
    /// The numbering starts at 1, so default(McpSymbolsLevel) is 0, which is not a named member. On
    /// Request this enum is wrapped in an FSharpOption, so an omitted level is absent rather than
    /// 0, and the description treats that case as Full.
    /// </summary>
    [Description("How much of a find_symbols result to return.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum McpSymbolsLevel
    {
        /// <summary>
        /// The response size stays fixed however many symbols match. This makes Metrics the cheap
        /// first call before paging through a broad pattern such as ".*".
        /// </summary>
        [Description("The count alone: 'pagination.totalCount' with an empty 'results'.")]
        [JsonStringEnumMemberName("metrics")]
        Metrics = 1,
        /// <summary>
        /// Used when the request gives no level. The page size then comes from Paging, or from
        /// DefaultLimit if paging is omitted.
        /// </summary>
        [Description("The page of matching symbols. Default.")]
        [JsonStringEnumMemberName("full")]
        Full = 2
    }

    /// <summary>
    /// The Path property serializes as "prismPathUri", so renaming the C# property leaves the wire
    /// name unchanged. The optional members are filled only under conditions. VersionList appears
    /// on object-level results and only when includeVersionList is true. Signature appears only
    /// with includeSignatures. EventRoles appears only for procedures that have a role. DataType
    /// and FieldClass describe fields.
    /// </summary>
    [Description("Symbol defined inside a C/AL object.")]
    [method: DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Symbol))]
    public sealed record Symbol(
        [property: JsonPropertyOrder(0), JsonPropertyName("prismPathUri"), Description("Prism Path to the symbol.")] string Path,
        [property: JsonPropertyOrder(1), JsonPropertyName("objectKind"), Description("Object type, such as Table or Codeunit.")] McpObjectKind ObjectKind,
        [property: JsonPropertyOrder(2), JsonPropertyName("objectName"), Description("Object name.")] string ObjectName,
        [property: JsonPropertyOrder(3), JsonPropertyName("objectId"), Description("Numeric object ID, if available.")] FSharpOption<int>? ObjectId,
        [property: JsonPropertyOrder(4), JsonPropertyName("kind"), Description("Symbol kind.")] McpSymbolKind Kind,
        [property: JsonPropertyOrder(5), JsonPropertyName("name"), Description("Symbol name.")] string Name,
        [property: JsonPropertyOrder(6), JsonPropertyName("versionList"), Description("Raw 'Version List' property of the containing object. Present only on object-level results when includeVersionList is true.")] FSharpOption<string>? VersionList,
        [property: JsonPropertyOrder(7), JsonPropertyName("eventRoles"), Description("Event roles a Procedure's annotations give it: Publisher, Subscriber, or both. Absent for a procedure in neither role and for every other kind.")] FSharpOption<FSharpList<McpEventRole>>? EventRoles,
        [property: JsonPropertyOrder(8), JsonPropertyName("dataType"), Description("A field's type as its header writes it: Code20, Text50, Decimal, Option, ...")] FSharpOption<string>? DataType,
        [property: JsonPropertyOrder(9), JsonPropertyName("fieldClass"), Description("A field's class, absent for a Normal field.")] FSharpOption<McpFieldClass>? FieldClass,
        [property: JsonPropertyOrder(10), JsonPropertyName("signature"), Description("Parameters and return value as declared, less the @n ids, e.g. (VAR Rec : Record 36;Preview : Boolean) : Decimal. Automation and DotNet types drop GUIDs and assembly. Only with includeSignatures.")] FSharpOption<string>? Signature);

    /// <summary>
    /// There is deliberately no Normal member. A Normal field leaves Symbol.FieldClass absent
    /// instead. The numbering starts at 1, and unlike the other enums here, the wire names keep
    /// PascalCase.
    /// </summary>
    [Description("Field class other than Normal.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum McpFieldClass
    {
        /// <summary>
        /// A FlowField's value is computed from its CalcFormula, as the description states.
        /// </summary>
        [Description("Computed by its CalcFormula.")]
        [JsonStringEnumMemberName("FlowField")]
        FlowField = 1,
        /// <summary>
        /// A FlowFilter field holds a filter that the table's FlowFields read.
        /// </summary>
        [Description("Holds a filter the table's FlowFields read.")]
        [JsonStringEnumMemberName("FlowFilter")]
        FlowFilter = 2
    }

    /// <summary>
    /// At Metrics level, Results is empty and only Pagination carries totalCount. At Full level,
    /// Results holds one page sorted by object ID. Hint stays absent unless one of the conditions
    /// in its description applies, for example a match set larger than one page.
    /// </summary>
    [Description("A set of symbols returned by the query.")]
    [method: DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FindSymbolsResult))]
    public sealed record FindSymbolsResult(
        [property: JsonPropertyOrder(0), JsonPropertyName("pagination"), Description("Pagination metadata.")] PageResult Pagination,
        [property: JsonPropertyOrder(1), JsonPropertyName("results"), Description("The matching symbols, sorted by object ID.")] FSharpList<Symbol> Results,
        [property: JsonPropertyOrder(2), JsonPropertyName("hint"), Description("Guidance about the query, present only when a filter selected something other than what it reads like, when a pattern matching nothing carries regex grouping characters, when the match set exceeds one page, or when it holds Prism's built-in system tables. Carries the filter or escaped pattern to use instead.")] FSharpOption<string>? Hint);
}
