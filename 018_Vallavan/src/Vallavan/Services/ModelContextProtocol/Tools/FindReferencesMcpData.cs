/*
 * Defines the JSON shapes of a find_references tool: the Request a client sends and the
 * FindReferencesResult it gets back. The result nests ObjectNode, DeclarationNode and CodeLineNode
 * into a tree, with SkippedObject entries and McpPagination metadata beside it. Each record stores
 * its values in internal readonly fields that its constructor sets once, and exposes them through
 * get-only properties. JsonPropertyName and JsonPropertyOrder fix each key's wire name and
 * position, and the Description attributes carry the text clients read. Optional values and
 * sequences use F# option and list types, and the code holds no logic beyond storing and exposing
 * values.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;
using Vallavan.Services.ModelContextProtocol.Data;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using McpObjectKind = Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind;
using McpSymbolKind = Vallavan.Services.ModelContextProtocol.Data.McpData.McpSymbolKind;
using PageOptions = Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageOptions;
using PageResult = Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// A stateless static container for the tool's nested types and one constant; SummaryDefaultLimit
/// matches the 100-object default that the Paging description gives for 'summary'.
/// </summary>
[RequireQualifiedAccess]
public static class FindReferencesMcpData {
    /// Default per-page row count of the summary.
    public const int SummaryDefaultLimit = 100;

    // ------------------------------------------------------------------
    // Public result structures
    // ------------------------------------------------------------------

    [Description("Semantic usage flag for a reference site.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum CodeUsageFlag {
        /// <summary>
        /// Numeric values are set explicitly, so reordering members keeps each value. On the wire
        /// each member is written by its JsonStringEnumMemberName, which here equals the member
        /// name, so renaming a member alone leaves the JSON name unchanged.
        /// </summary>
        [Description("Field transfer (e.g. TRANSFERFIELDS) — source or target of a field transfer operation.")]
        [JsonStringEnumMemberName("FieldTransfer")]
        FieldTransfer = 0,
        /// <summary>
        /// Its description lists CLEAR and TRANSFERFIELDS, which also have flags of their own, so
        /// one site can be both AssignmentTarget and Clear or FieldTransfer; the usage-flag fields
        /// hold lists, which lets such a site carry both.
        /// </summary>
        [Description("Assignment target — left-hand side of an assignment statement (: =, +=, VALIDATE, EVALUATE, CLEAR, MODIFYALL, TRANSFERFIELDS).")]
        [JsonStringEnumMemberName("AssignmentTarget")]
        AssignmentTarget = 1,
        [Description("Message parameter — argument passed to MESSAGE, ERROR or CONFIRM.")]
        [JsonStringEnumMemberName("MessageParameter")]
        MessageParameter = 2,
        /// <summary>
        /// Going by the descriptions, this pairs with the Request's includeClearRecord switch, as
        /// MessageParameter pairs with includeMessageParameters and FieldTransfer with
        /// includeTransferFields.
        /// </summary>
        [Description("Clear — operand of a CLEAR or CLEARALL statement.")]
        [JsonStringEnumMemberName("Clear")]
        Clear = 3,
        [Description("Record temporary — operand of a RecordTemporary=true parameter.")]
        [JsonStringEnumMemberName("RecordTemporary")]
        RecordTemporary = 4,
        [Description("Parameter by reference — VAR parameter where the caller passes a variable by reference.")]
        [JsonStringEnumMemberName("ParameterByReference")]
        ParameterByReference = 5,
    }

    [Description("Output format for find_references results.")]
    [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
    public enum McpReferenceOutputFormat {
        /// <summary>
        /// Tree is 0, so default(McpReferenceOutputFormat) is Tree, matching the documented
        /// default; unlike CodeUsageFlag, the wire names are lower-case 'tree' and 'summary' rather
        /// than the member names.
        /// </summary>
        [Description("Full tree structure with objects, declarations, and code lines. Default.")]
        [JsonStringEnumMemberName("tree")]
        Tree = 0,
        /// <summary>
        /// Summary pages objects rather than links: with limit 100 and 250 referencing objects,
        /// three pages are needed however many links each object holds.
        /// </summary>
        [Description("One row per referencing object with its whole-set reference-link count, no declaration detail. Pages the objects.")]
        [JsonStringEnumMemberName("summary")]
        Summary = 1,
    }

    /// <summary>
    /// The leaf of the reference tree: one source line inside a DeclarationNode. Record equality
    /// compares all three fields, and F# options and lists compare structurally, so two nodes with
    /// the same line, text and flags are equal.
    /// </summary>
    [Description("A single code line where the referenced declaration is used.")]
    public sealed record CodeLineNode {
        /// <summary>
        /// None when no position is known; otherwise 0-based, so the first line of the object
        /// source is 0.
        /// </summary>
        internal readonly FSharpOption<int> lineNumber;
        /// <summary>
        /// A plain string rather than an option, so text left out on request is carried as the
        /// empty string and the lineText key still appears.
        /// </summary>
        internal readonly string text;
        /// <summary>
        /// Two layers: None, or Some list; a list of several flags records a site that is, for
        /// example, both AssignmentTarget and Clear.
        /// </summary>
        internal readonly FSharpOption<FSharpList<CodeUsageFlag>> usageFlags;

        /// <summary>
        /// The parameter names lineNo, lineText and codeUsageFlags match the property names
        /// case-insensitively, which is how System.Text.Json binds the only public constructor when
        /// it reads this record; renaming one breaks that binding. No argument is checked, so
        /// values pass through to the JSON as given.
        /// </summary>
        public CodeLineNode(FSharpOption<int> lineNo, string lineText, FSharpOption<FSharpList<CodeUsageFlag>> codeUsageFlags) {
            lineNumber = lineNo;
            text = lineText;
            usageFlags = codeUsageFlags;
        }

        /// <summary>
        /// The option is exposed unchanged; whether None is written as null or left out depends on
        /// the serializer options in use.
        /// </summary>
        [Description("0-based line within the object source, if available.")]
        [JsonPropertyName("lineNo"), JsonPropertyOrder(0)]
        public FSharpOption<int> LineNo => lineNumber;

        [Description("Trimmed source text of the line containing the reference. Empty string when includeLineText is false.")]
        [JsonPropertyName("lineText"), JsonPropertyOrder(1)]
        public string LineText => text;

        [Description("Semantic usage flags for this reference site. Omitted when empty. Possible values: FieldTransfer, AssignmentTarget, MessageParameter, Clear, RecordTemporary, ParameterByReference.")]
        [JsonPropertyName("codeUsageFlags"), JsonPropertyOrder(2)]
        public FSharpOption<FSharpList<CodeUsageFlag>> CodeUsageFlags => usageFlags;
    }

    /// <summary>
    /// The middle level of the tree has two shapes: a reference site in its own right (isResult
    /// true, its own flags, no code lines) or a group of code lines (isResult false, flags on each
    /// line).
    /// </summary>
    [Description("A declaration that contains one or more references.")]
    public sealed record DeclarationNode {
        internal readonly string containerName;
        /// <summary>
        /// WhenWritingDefault on IsResult drops false, so the JSON has either "isResult": true or
        /// no key at all; a reader must treat absence as false.
        /// </summary>
        internal readonly bool isReferenceSite;
        /// <summary>
        /// This is an option because, per the Objects description, a declaration nested in an
        /// unnamed column has no path and is given none.
        /// </summary>
        internal readonly FSharpOption<string> prismUri;
        internal readonly FSharpOption<FSharpList<CodeUsageFlag>> siteUsageFlags;
        internal readonly FSharpList<CodeLineNode> codeLines;

        /// <summary>
        /// The parameter names again mirror the properties (isResult for IsResult, results for
        /// Results) for constructor binding. Nothing here requires that isResult true comes with an
        /// empty results list; callers keep that pairing.
        /// </summary>
        public DeclarationNode(string name, bool isResult, FSharpOption<string> prismPathUri, FSharpOption<FSharpList<CodeUsageFlag>> codeUsageFlags, FSharpList<CodeLineNode> results) {
            containerName = name;
            isReferenceSite = isResult;
            prismUri = prismPathUri;
            siteUsageFlags = codeUsageFlags;
            codeLines = results;
        }

        [Description("Name of the containing declaration.")]
        [JsonPropertyName("name"), JsonPropertyOrder(0)]
        public string Name => containerName;

        [Description("Present (true) when this declaration is itself a reference site (object-level reference with no code-line detail). Absent when the declaration groups individual code-line reference locations inside 'results'.")]
        [JsonPropertyName("isResult"), JsonPropertyOrder(1), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool IsResult => isReferenceSite;

        [Description("Prism Path URI for this declaration.")]
        [JsonPropertyName("prismPathUri"), JsonPropertyOrder(2)]
        public FSharpOption<string> PrismPathUri => prismUri;

        [Description("Semantic usage flags for this declaration AS a reference site — only set when the declaration itself is the reference. Omitted when empty.")]
        [JsonPropertyName("codeUsageFlags"), JsonPropertyOrder(3)]
        public FSharpOption<FSharpList<CodeUsageFlag>> CodeUsageFlags => siteUsageFlags;

        [Description("Code-line reference locations within this declaration. Empty when isResult is present.")]
        [JsonPropertyName("results"), JsonPropertyOrder(4)]
        public FSharpList<CodeLineNode> Results => codeLines;
    }

    /// <summary>
    /// The top level of the tree: one referencing object with its declarations. In 'summary'
    /// output, per the format's description, it carries no declaration detail and callCount holds
    /// the count.
    /// </summary>
    [Description("A C/AL object that contains one or more references.")]
    public sealed record ObjectNode {
        internal readonly McpObjectKind kind2;
        internal readonly string name;
        internal readonly FSharpOption<int> numericId;
        internal readonly FSharpOption<string> pathUri;
        internal readonly FSharpList<DeclarationNode> declarationNodes;
        /// <summary>
        /// This is the only field with WhenWritingNull. F# None is null at run time, so a None
        /// count drops the "callCount" key entirely, which keeps it out of 'tree' output.
        /// </summary>
        internal readonly FSharpOption<int> siteCount;

        /// <summary>
        /// declarations may be an empty list, as in summary rows or object-level queries that
        /// return only referencing objects; callCount comes last and feeds CallCount.
        /// </summary>
        public ObjectNode(McpObjectKind objectKind, string objectName, FSharpOption<int> objectId, FSharpOption<string> prismPathUri, FSharpList<DeclarationNode> declarations, FSharpOption<int> callCount) {
            kind2 = objectKind;
            name = objectName;
            numericId = objectId;
            pathUri = prismPathUri;
            declarationNodes = declarations;
            siteCount = callCount;
        }

        [Description("Kind of the C/AL object.")]
        [JsonPropertyName("objectKind"), JsonPropertyOrder(0)]
        public McpObjectKind ObjectKind => kind2;

        [Description("Name of the C/AL object.")]
        [JsonPropertyName("objectName"), JsonPropertyOrder(1)]
        public string ObjectName => name;

        [Description("Numeric ID of the object, if available.")]
        [JsonPropertyName("objectId"), JsonPropertyOrder(2)]
        public FSharpOption<int> ObjectId => numericId;

        [Description("Prism Path URI for this object.")]
        [JsonPropertyName("prismPathUri"), JsonPropertyOrder(3)]
        public FSharpOption<string> PrismPathUri => pathUri;

        [Description("Declarations within this object that contain references.")]
        [JsonPropertyName("declarations"), JsonPropertyOrder(4)]
        public FSharpList<DeclarationNode> Declarations => declarationNodes;

        [Description("Number of sites (references or call sites) grouped under this object. Present only in 'summary' output; the tool's own 'outputFormat' description says what its counts span.")]
        [JsonPropertyName("callCount"), JsonPropertyOrder(5), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public FSharpOption<int> CallCount => siteCount;
    }

    /// <summary>
    /// Identifies an unread object by the same kind, name and optional ID as ObjectNode, plus a
    /// reason. No field of the tree types holds it; it appears only in
    /// FindReferencesResult.SkippedObjects.
    /// </summary>
    [Description("An object the search could not read, so its references are missing from the result.")]
    public sealed record SkippedObject {
        internal readonly McpObjectKind kind3;
        internal readonly string name;
        internal readonly FSharpOption<int> numericId;
        /// <summary>
        /// This is free text rather than a code, so clients can show it but have no fixed values to
        /// branch on.
        /// </summary>
        internal readonly string failure;

        public SkippedObject(McpObjectKind objectKind, string objectName, FSharpOption<int> objectId, string reason) {
            kind3 = objectKind;
            name = objectName;
            numericId = objectId;
            failure = reason;
        }

        [Description("Kind of the C/AL object.")]
        [JsonPropertyName("objectKind"), JsonPropertyOrder(0)]
        public McpObjectKind ObjectKind => kind3;

        [Description("Name of the C/AL object.")]
        [JsonPropertyName("objectName"), JsonPropertyOrder(1)]
        public string ObjectName => name;

        [Description("Numeric ID of the object, if available.")]
        [JsonPropertyName("objectId"), JsonPropertyOrder(2)]
        public FSharpOption<int> ObjectId => numericId;

        [Description("Why the object could not be searched.")]
        [JsonPropertyName("reason"), JsonPropertyOrder(3)]
        public string Reason => failure;
    }

    /// <summary>
    /// The envelope returned by the tool. Pagination drives paging; UnfilteredCount, SkippedObjects
    /// and ReferenceCount are options, each absent in its own case.
    /// </summary>
    [Description("Result of find_references.")]
    public sealed record FindReferencesResult {
        /// <summary>
        /// 'tree' pages links. With a limit of 200, an object holding links 150 to 260 of the set
        /// appears on page one with 50 of them and again on page two with the other 61.
        /// </summary>
        internal readonly PageResult pageInfo;
        internal readonly FSharpList<ObjectNode> objectNodes;
        /// <summary>
        /// Compare this with the filtered total. For example, 40 here against a
        /// pagination.totalCount of 12 means scopeFilter or lineTextRegex removed 28 links.
        /// </summary>
        internal readonly FSharpOption<int> rawLinkCount;
        /// <summary>
        /// Per the description, this is None rather than an empty list when nothing was skipped; a
        /// Some list marks every count in the result as a lower bound.
        /// </summary>
        internal readonly FSharpOption<FSharpList<SkippedObject>> skipped;
        /// <summary>
        /// This is the sum of callCount across all objects, not just this page: objects with
        /// callCount 3, 5 and 9, paged with limit 2, report 17 on both pages.
        /// </summary>
        internal readonly FSharpOption<int> linkTotal;

        /// <summary>
        /// unfilteredCount and referenceCount are both FSharpOption&lt;int&gt;. JSON reading binds
        /// them by name, but positional calls can swap them without a compiler error.
        /// </summary>
        public FindReferencesResult(PageResult pagination, FSharpList<ObjectNode> objects, FSharpOption<int> unfilteredCount, FSharpOption<FSharpList<SkippedObject>> skippedObjects, FSharpOption<int> referenceCount) {
            pageInfo = pagination;
            objectNodes = objects;
            rawLinkCount = unfilteredCount;
            skipped = skippedObjects;
            linkTotal = referenceCount;
        }

        [Description("Pagination metadata. 'tree' pages reference links, so an object whose references span a page boundary appears on more than one page; 'summary' pages referencing objects. 'totalCount' counts whichever is paged.")]
        [JsonPropertyName("pagination"), JsonPropertyOrder(0)]
        public PageResult Pagination => pageInfo;

        [Description("Reference tree grouped by object. A hosting declaration's 'prismPathUri' carries every declaration it is nested in, controls, actions, data items, columns, report sections, XMLport elements, request pages and request forms included. One nested in an unnamed column carries no 'prismPathUri': such a column has no path step, and a shortened path would address the wrong declaration.")]
        [JsonPropertyName("objects"), JsonPropertyOrder(1)]
        public FSharpList<ObjectNode> Objects => objectNodes;

        [Description("Reference links found before 'scopeFilter' and 'lineTextRegex' were applied. Absent when neither filter removed anything, so its presence means the filters narrowed the result — compare it against the filtered link total ('referenceCount' in 'summary', else 'pagination.totalCount') to judge whether loosening them is worth another call. Paging is driven by 'pagination.totalCount'; this number never is.")]
        [JsonPropertyName("unfilteredCount"), JsonPropertyOrder(2)]
        public FSharpOption<int> UnfilteredCount => rawLinkCount;

        [Description("Objects the search could not read, present only when there were any. Their references are missing from the tree and from every count, so the totals are a lower bound; each entry says why.")]
        [JsonPropertyName("skippedObjects"), JsonPropertyOrder(3)]
        public FSharpOption<FSharpList<SkippedObject>> SkippedObjects => skipped;

        [Description("Filtered reference-link total, whatever the page: the sum of every object's 'callCount'. Only in a declaration-level 'summary'.")]
        [JsonPropertyName("referenceCount"), JsonPropertyOrder(4)]
        public FSharpOption<int> ReferenceCount => linkTotal;
    }

    // ------------------------------------------------------------------
    // MCP tool request schema
    // ------------------------------------------------------------------
    [Description("Request to find all references to a C/AL object or declaration.")]
    public sealed record Request {
        /// <summary>
        /// targetPath is the only required input, a plain string. Every other setting is an
        /// FSharpOption, which keeps "not given" (None) apart from an explicit false or empty
        /// value, so defaults such as includeLineText true can apply.
        /// </summary>
        internal readonly string targetPath;
        /// <summary>
        /// Per its description, this needs a declaration-level path, as a narrowing scopeFilter and
        /// lineTextRegex also do.
        /// </summary>
        internal readonly FSharpOption<bool> targetOnly;
        internal readonly FSharpOption<bool> transferIncluded;
        internal readonly FSharpOption<bool> messageParamsIncluded;
        internal readonly FSharpOption<bool> clearIncluded;
        /// <summary>
        /// Defaults to true per the description. When it is false, CodeLineNode text becomes the
        /// empty string rather than being omitted.
        /// </summary>
        internal readonly FSharpOption<bool> lineTextIncluded;
        /// <summary>
        /// None, an empty list, and a list holding only 'any' are all described as no filter. 'any'
        /// next to a real kind is ignored, so ['any', 'trigger'] narrows to triggers.
        /// </summary>
        internal readonly FSharpOption<FSharpList<McpSymbolKind>> kindFilter;
        /// <summary>
        /// Per the description, this is matched against trimmed line text, case-insensitively and
        /// unanchored, so the pattern 'GET' matches a line containing 'Cust.GET(No.)'.
        /// </summary>
        internal readonly FSharpOption<string> textPattern;
        /// <summary>
        /// None leaves the format at 'tree', the enum's 0 value.
        /// </summary>
        internal readonly FSharpOption<McpReferenceOutputFormat> formatChoice;
        /// <summary>
        /// None means the default limits: 200 for 'tree' and SummaryDefaultLimit, 100, for
        /// 'summary'.
        /// </summary>
        internal readonly FSharpOption<PageOptions> pageOptions;

        /// <summary>
        /// Ten parameters, several of them adjacent FSharpOption&lt;bool&gt;. Call sites pass them
        /// by position, while JSON reading binds them by name, so both the argument order and the
        /// match between parameter and property names must be kept.
        /// </summary>
        public Request(
            string prismPathUri,
            FSharpOption<bool> assignmentTargetOnly,
            FSharpOption<bool> includeTransferFields,
            FSharpOption<bool> includeMessageParameters,
            FSharpOption<bool> includeClearRecord,
            FSharpOption<bool> includeLineText,
            FSharpOption<FSharpList<McpSymbolKind>> scopeFilter,
            FSharpOption<string> lineTextRegex,
            FSharpOption<McpReferenceOutputFormat> outputFormat,
            FSharpOption<PageOptions> paging) {
            targetPath = prismPathUri;
            targetOnly = assignmentTargetOnly;
            transferIncluded = includeTransferFields;
            messageParamsIncluded = includeMessageParameters;
            clearIncluded = includeClearRecord;
            lineTextIncluded = includeLineText;
            kindFilter = scopeFilter;
            textPattern = lineTextRegex;
            formatChoice = outputFormat;
            pageOptions = paging;
        }

        [Description("Prism Path URI for the target object or declaration. Obtain from find_symbols. An object-level path returns only the referencing objects; a path with a member step (procedure, trigger, field, ...) returns the code lines.")]
        [JsonPropertyName("prismPathUri"), JsonPropertyOrder(0)]
        public string PrismPathUri => targetPath;

        [Description("Optional: when true, return only reference sites where the declaration is the assignment target (: =, +=, VALIDATE, EVALUATE, CLEAR, MODIFYALL, TRANSFERFIELDS). Needs a declaration-level prismPathUri.")]
        [JsonPropertyName("assignmentTargetOnly"), JsonPropertyOrder(1)]
        public FSharpOption<bool> AssignmentTargetOnly => targetOnly;

        [Description("Optional: when true, include references inside TRANSFERFIELDS calls. Default is false.")]
        [JsonPropertyName("includeTransferFields"), JsonPropertyOrder(2)]
        public FSharpOption<bool> IncludeTransferFields => transferIncluded;

        [Description("Optional: when true, include references used as arguments to ERROR, MESSAGE, or CONFIRM. Default is false.")]
        [JsonPropertyName("includeMessageParameters"), JsonPropertyOrder(3)]
        public FSharpOption<bool> IncludeMessageParameters => messageParamsIncluded;

        [Description("Optional: when true, include references inside CLEAR calls. Default is false.")]
        [JsonPropertyName("includeClearRecord"), JsonPropertyOrder(4)]
        public FSharpOption<bool> IncludeClearRecord => clearIncluded;

        [Description("Optional: when false, lineText in code lines is set to empty string instead of the source text, saving tokens. Default is true.")]
        [JsonPropertyName("includeLineText"), JsonPropertyOrder(5)]
        public FSharpOption<bool> IncludeLineText => lineTextIncluded;

        [Description("Optional: restrict results to references whose hosting declaration (the innermost one, which the result reports) is of these kinds; the declarations around it are not matched. ['trigger'] selects references written in any trigger, a field's, a control's or a data item's alike. A control, action or data item matches 'control', 'action' or 'dataitem' only where it hosts a reference itself, as a dataport data item hosts its fields' source expressions. A reference site on the object itself carries its own kind: a table property is 'property', a key is 'key'. An unnamed column, a host with no kind of its own, matches no kind and is dropped by any narrowing filter. Omit, or pass [] or ['any'], to include every container kind; 'any' beside a real kind is ignored. A narrowing filter needs a declaration-level prismPathUri.")]
        [JsonPropertyName("scopeFilter"), JsonPropertyOrder(6)]
        public FSharpOption<FSharpList<McpSymbolKind>> ScopeFilter => kindFilter;

        [Description("Optional: include only code-level references whose trimmed source text matches this case-insensitive RE2 regular expression (not auto-anchored — omit ^ / $ for substring matching; escape metacharacters to match them literally, e.g. \"Cust\\.GET\\(\"). Needs a declaration-level prismPathUri: an object-level one returns no code lines, and the call is refused.")]
        [JsonPropertyName("lineTextRegex"), JsonPropertyOrder(7)]
        public FSharpOption<string> LineTextRegex => textPattern;

        /// <summary>
        /// Per this description, an object-level query has no counts to give, so its summary rows
        /// would have a None callCount, which the WhenWritingNull on CallCount leaves out of the
        /// JSON.
        /// </summary>
        [Description("Optional: output format. Default is 'tree'. Use 'summary' for a per-object 'callCount' over the whole filtered result, the objects paged. An object-level query carries no counts: the dependency graph records that an object references the target, not how often.")]
        [JsonPropertyName("outputFormat"), JsonPropertyOrder(9)]
        public FSharpOption<McpReferenceOutputFormat> OutputFormat => formatChoice;

        [Description("Optional: paging options (limit and offset). Default limit 200 in 'tree' (over reference links), 100 in 'summary' (over referencing objects).")]
        [JsonPropertyName("paging"), JsonPropertyOrder(10)]
        public FSharpOption<PageOptions> Paging => pageOptions;
    }
}
