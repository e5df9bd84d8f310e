/*
 * Defines the request and result shapes for the get_source_code tool, plus the default line cap. A
 * Request names a target by path and can ask for parent context and a line window. A
 * GetSourceCodeResult answers with the resolved object identity, an optional member identity, a
 * SourceRange over the whole declaration, the windowed source text, the window counters and flags,
 * an optional ParentContext and an optional hint. Each record keeps its values in readonly
 * internal fields set once by its public constructor and exposes them through get-only properties
 * whose JSON names and order are fixed by attributes. Optional values use FSharpOption, so absence
 * is None rather than a null or a sentinel number, and no values are computed here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// <summary>Input/output data types for the get_source_code tool.</summary>
    public static class GetSourceCodeMcpData
    {
        /// <summary>
        /// Default cap on returned lines when a request leaves maxLines unset. The value 400 also
        /// appears literally in the MaxLines and Source description strings, so changing it means
        /// editing those strings to keep the published schema accurate.
        /// </summary>
        public const int DefaultMaxLines = 400;

        /// <summary>Request to read C/AL source text for an object or a member declaration.</summary>
        [Serializable]
        [Description("Request to read C/AL source text for an object or a member declaration.")]
        public sealed record Request
        {
            /// <summary>
            /// Because Request is a record, it compares by value across these four fields, so two
            /// requests for the same path and window are equal. Adding a field here also adds it to
            /// that equality.
            /// </summary>
            internal readonly string pathUri;
            internal readonly FSharpOption<bool> includeParent;
            internal readonly FSharpOption<int> startLineIndex;
            internal readonly FSharpOption<int> lineLimit;

            /// <summary>
            /// Parameter names match the property names case-insensitively, such as prismPathUri to
            /// PrismPathUri. System.Text.Json relies on that match to bind a public parameterized
            /// constructor when deserializing, so renaming one parameter would break the binding.
            /// </summary>
            public Request(string prismPathUri,
                           FSharpOption<bool> includeParentContext,
                           FSharpOption<int> startFromLine,
                           FSharpOption<int> maxLines)
            {
                pathUri = prismPathUri;
                includeParent = includeParentContext;
                startLineIndex = startFromLine;
                lineLimit = maxLines;
            }

            /// <summary>
            /// Object-level and member-level targets share this one string, and the depth of the
            /// path decides whether the whole object or a single declaration is returned.
            /// </summary>
            [Description("Prism Path URI for the target object or declaration. Object-level (e.g. prism:Table/Customer) returns the whole object source; member-level (e.g. prism:Table/Customer/Field/No. or prism:Codeunit/Sales-Post/Procedure/PostCustomerEntry) returns just that declaration's source. Obtain from find_symbols.")]
            [JsonPropertyName("prismPathUri")]
            [JsonPropertyOrder(0)]
            public string PrismPathUri => pathUri;

            [Description("Optional: when true and the path is member-level, include the owning object's prismPathUri / kind / name in parentContext so the caller can place the member in its containing object. Default is false.")]
            [JsonPropertyName("includeParentContext")]
            [JsonPropertyOrder(1)]
            public FSharpOption<bool> IncludeParentContext => includeParent;

            /// <summary>
            /// Example: with totalLines 1,000, a startFromLine of 1,200 is clamped to 1,000 and
            /// yields an empty source, returnedLines 0 and hasMore false, not an error.
            /// </summary>
            [Description("Optional: 0-based index of the first line of the declaration's source to return. Default is 0 (start of the declaration). Line indices count '\\n' characters. A value at or past the declaration's last line returns an empty source plus a hint stating the line count — it is not an error.")]
            [JsonPropertyName("startFromLine")]
            [JsonPropertyOrder(2)]
            [Range(0, Int32.MaxValue)]
            public FSharpOption<int> StartFromLine => startLineIndex;

            /// <summary>
            /// Paging example: a 1,000-line declaration with maxLines 400 takes calls at
            /// startFromLine 0, 400 and 800. They return 400, 400 and 200 lines, and only the last
            /// has hasMore false.
            /// </summary>
            [Description("Optional: maximum number of lines to return, counting from startFromLine. Default is 400. The response always reports totalLines/returnedLines/hasMore, so a read that left lines behind can be continued in one round-trip. Pass a large value to opt out of the cap entirely.")]
            [JsonPropertyName("maxLines")]
            [JsonPropertyOrder(3)]
            [Range(1, Int32.MaxValue)]
            public FSharpOption<int> MaxLines => lineLimit;
        }

        /// <summary>
        /// Half-open [start, end) offset range within the containing object
        /// source (0-based character offsets), with 0-based line/column for each
        /// end.
        /// </summary>
        [Serializable]
        [Description("Half-open [start, end) offset range within the containing object source (0-based character offsets), with 0-based line/column for each end.")]
        public sealed record SourceRange
        {
            /// <summary>
            /// Offsets are measured in the containing object's source even for a member-level
            /// result, so a member's span need not start at 0. EndOffset minus StartOffset is the
            /// declaration's character length.
            /// </summary>
            internal readonly int startOffset;
            internal readonly int endOffset;
            internal readonly int startLineNumber;
            internal readonly int startColumnNumber;
            internal readonly int endLineNumber;
            internal readonly int endColumnNumber;

            /// <summary>
            /// Stores the six numbers as given, with no check that start precedes end or that line
            /// and column agree with the offsets. Keeping them consistent falls to the code that
            /// builds the range.
            /// </summary>
            public SourceRange(int startOffset, int endOffset, int startLine, int startColumn, int endLine, int endColumn)
            {
                this.startOffset = startOffset;
                this.endOffset = endOffset;
                startLineNumber = startLine;
                startColumnNumber = startColumn;
                endLineNumber = endLine;
                endColumnNumber = endColumn;
            }

            [Description("0-based absolute character offset where the source slice starts within the containing object source.")]
            [JsonPropertyName("startOffset")]
            [JsonPropertyOrder(0)]
            public int StartOffset => startOffset;

            /// <summary>
            /// Because the end is exclusive, a declaration covering characters 120 through 479 has
            /// EndOffset 480. An empty span has EndOffset equal to StartOffset.
            /// </summary>
            [Description("0-based absolute character offset where the source slice ends (exclusive) within the containing object source.")]
            [JsonPropertyName("endOffset")]
            [JsonPropertyOrder(1)]
            public int EndOffset => endOffset;

            [Description("0-based line number of the start of the slice.")]
            [JsonPropertyName("startLine")]
            [JsonPropertyOrder(2)]
            public int StartLine => startLineNumber;

            [Description("0-based column of the start of the slice.")]
            [JsonPropertyName("startColumn")]
            [JsonPropertyOrder(3)]
            public int StartColumn => startColumnNumber;

            /// <summary>
            /// With a half-open range, EndLine and EndColumn locate the position just after the
            /// last character rather than the last character itself.
            /// </summary>
            [Description("0-based line number of the end of the slice.")]
            [JsonPropertyName("endLine")]
            [JsonPropertyOrder(4)]
            public int EndLine => endLineNumber;

            [Description("0-based column of the end of the slice.")]
            [JsonPropertyName("endColumn")]
            [JsonPropertyOrder(5)]
            public int EndColumn => endColumnNumber;
        }

        /// <summary>
        /// Owning object context for a member-level result. Present only when
        /// includeParentContext is true and the path addresses a member.
        /// </summary>
        [Serializable]
        [Description("Owning object context for a member-level result. Present only when includeParentContext is true and the path addresses a member.")]
        public sealed record ParentContext
        {
            /// <summary>
            /// Carries only the owning object's identity and no source text, so asking for parent
            /// context adds no lines to the response.
            /// </summary>
            internal readonly string parentPathUri;
            internal readonly McpObjectKind parentKind;
            internal readonly string parentName;
            /// <summary>
            /// None when the owning object has no numeric ID available, the same convention as
            /// ObjectId on the result.
            /// </summary>
            internal readonly FSharpOption<int> parentId;

            public ParentContext(string prismPathUri, McpObjectKind objectKind, string objectName, FSharpOption<int> objectId)
            {
                parentPathUri = prismPathUri;
                parentKind = objectKind;
                parentName = objectName;
                parentId = objectId;
            }

            [Description("Prism Path URI of the owning object.")]
            [JsonPropertyName("prismPathUri")]
            [JsonPropertyOrder(0)]
            public string PrismPathUri => parentPathUri;

            [Description("Owning object kind.")]
            [JsonPropertyName("objectKind")]
            [JsonPropertyOrder(1)]
            public McpObjectKind ObjectKind => parentKind;

            [Description("Owning object name.")]
            [JsonPropertyName("objectName")]
            [JsonPropertyOrder(2)]
            public string ObjectName => parentName;

            [Description("Numeric object ID, if available.")]
            [JsonPropertyName("objectId")]
            [JsonPropertyOrder(3)]
            public FSharpOption<int> ObjectId => parentId;
        }

        /// <summary>Result of reading C/AL source text.</summary>
        [Serializable]
        [Description("Result of reading C/AL source text.")]
        public sealed record GetSourceCodeResult
        {
            /// <summary>
            /// The fields fall into four groups: the resolved identity (path, object kind, name and
            /// id, and optional member kind and name), the whole-declaration range, the windowed
            /// text with optional parent context, and the window counters, flags and hint.
            /// </summary>
            internal readonly string resultPathUri;
            internal readonly McpObjectKind resultObjectKind;
            internal readonly string resultObjectName;
            internal readonly FSharpOption<int> resultObjectId;
            internal readonly FSharpOption<McpSymbolKind> resultMemberKind;
            internal readonly FSharpOption<string> resultMemberName;
            /// <summary>
            /// Always spans the whole declaration even when sourceText is only a window, so its
            /// length can exceed sourceText.Length.
            /// </summary>
            internal readonly SourceRange sourceSpan;
            /// <summary>
            /// Kept exactly as stored, with original line endings, so that concatenating
            /// consecutive windows rebuilds the declaration. Trimming or normalizing the text would
            /// break that.
            /// </summary>
            internal readonly string sourceText;
            internal readonly FSharpOption<ParentContext> parentInfo;
            internal readonly int totalLineCount;
            internal readonly int returnedLineCount;
            /// <summary>
            /// Holds the clamped start, not the requested one, so a caller can add
            /// returnedLineCount to it to get the next request's startFromLine.
            /// </summary>
            internal readonly int windowStartLine;
            internal readonly bool isTruncated;
            internal readonly bool moreAvailable;
            internal readonly FSharpOption<string> hintText;

            public GetSourceCodeResult(string prismPathUri,
                                       McpObjectKind objectKind,
                                       string objectName,
                                       FSharpOption<int> objectId,
                                       FSharpOption<McpSymbolKind> memberKind,
                                       FSharpOption<string> memberName,
                                       SourceRange range,
                                       string source,
                                       FSharpOption<ParentContext> parentContext,
                                       int totalLines,
                                       int returnedLines,
                                       int startFromLine,
                                       bool truncated,
                                       bool hasMore,
                                       FSharpOption<string> hint)
            {
                // Values are stored exactly as passed, and nothing here derives truncated or
                // hasMore from the counts. The constructing code has to keep truncated equal to
                // returnedLines < totalLines and hasMore equal to startFromLine + returnedLines <
                // totalLines.
                resultPathUri = prismPathUri; resultObjectKind = objectKind; resultObjectName = objectName; resultObjectId = objectId;
                resultMemberKind = memberKind; resultMemberName = memberName; sourceSpan = range; sourceText = source; parentInfo = parentContext;
                totalLineCount = totalLines; returnedLineCount = returnedLines; windowStartLine = startFromLine;
                isTruncated = truncated; moreAvailable = hasMore; hintText = hint;
            }

            [Description("Prism Path URI that was resolved.")]
            [JsonPropertyName("prismPathUri")]
            [JsonPropertyOrder(0)]
            public string PrismPathUri => resultPathUri;

            [Description("Owning object kind.")]
            [JsonPropertyName("objectKind")]
            [JsonPropertyOrder(1)]
            public McpObjectKind ObjectKind => resultObjectKind;

            [Description("Owning object name.")]
            [JsonPropertyName("objectName")]
            [JsonPropertyOrder(2)]
            public string ObjectName => resultObjectName;

            [Description("Numeric object ID, if available.")]
            [JsonPropertyName("objectId")]
            [JsonPropertyOrder(3)]
            public FSharpOption<int> ObjectId => resultObjectId;

            /// <summary>
            /// Together with memberName, a None here is how a caller tells an object-level read
            /// from a member-level one.
            /// </summary>
            [Description("For a member-level path, the member kind (procedure, trigger, field, key, …). Omitted for an object-level path.")]
            [JsonPropertyName("memberKind")]
            [JsonPropertyOrder(4)]
            public FSharpOption<McpSymbolKind> MemberKind => resultMemberKind;

            [Description("For a member-level path, the member name. Omitted for an object-level path.")]
            [JsonPropertyName("memberName")]
            [JsonPropertyOrder(5)]
            public FSharpOption<string> MemberName => resultMemberName;

            [Description("Offset range of the returned source within the containing object source.")]
            [JsonPropertyName("range")]
            [JsonPropertyOrder(6)]
            public SourceRange Range => sourceSpan;

            [Description("The source text for the requested object or declaration, byte-for-byte from the object store (original line endings preserved, nothing added or normalized). By default at most 400 lines are returned; when truncated is true this is a line window of the declaration, not the whole of it — see totalLines/returnedLines/startFromLine and hint. Consecutive windows concatenate back to the complete declaration.")]
            [JsonPropertyName("source")]
            [JsonPropertyOrder(7)]
            public string Source => sourceText;

            [Description("Owning object context. Present only when includeParentContext is true and the path is member-level.")]
            [JsonPropertyName("parentContext")]
            [JsonPropertyOrder(8)]
            public FSharpOption<ParentContext> ParentContext => parentInfo;

            [Description("Total number of lines in the requested declaration's source, independent of any line window. Line indices count '\\n' characters.")]
            [JsonPropertyName("totalLines")]
            [JsonPropertyOrder(9)]
            public int TotalLines => totalLineCount;

            /// <summary>
            /// Example: totalLines 1,000, startFromLine 900 and maxLines 400 give min(400, 100) =
            /// 100 returned lines.
            /// </summary>
            [Description("Number of lines actually returned in source. Equals min(maxLines, totalLines - startFromLine); 0 when startFromLine is at or past the end of the declaration.")]
            [JsonPropertyName("returnedLines")]
            [JsonPropertyOrder(10)]
            public int ReturnedLines => returnedLineCount;

            [Description("The effective 0-based line index source starts at, after clamping the requested startFromLine into [0, totalLines].")]
            [JsonPropertyName("startFromLine")]
            [JsonPropertyOrder(11)]
            public int StartFromLine => windowStartLine;

            /// <summary>
            /// By that definition, an empty window at or past the end of a non-empty declaration
            /// also reports truncated true, because 0 is less than totalLines.
            /// </summary>
            [Description("True when source is a window rather than the whole declaration (returnedLines < totalLines). The range field still describes the WHOLE declaration, so its span is larger than source's length.")]
            [JsonPropertyName("truncated")]
            [JsonPropertyOrder(12)]
            public bool Truncated => isTruncated;

            [Description("True when lines remain after this window (startFromLine + returnedLines < totalLines) — the signal to read on, by re-calling with startFromLine advanced by returnedLines.")]
            [JsonPropertyName("hasMore")]
            [JsonPropertyOrder(13)]
            public bool HasMore => moreAvailable;

            /// <summary>
            /// A whole object-level read also carries a hint, so a present hint does not by itself
            /// mean the read was incomplete. hasMore is the flag to test for that.
            /// </summary>
            [Description("Optional guidance, present only when the read was incomplete or when an object-level path was read whole. Carries the exact follow-up call to make.")]
            [JsonPropertyName("hint")]
            [JsonPropertyOrder(14)]
            public FSharpOption<string> Hint => hintText;
        }
    }
}
