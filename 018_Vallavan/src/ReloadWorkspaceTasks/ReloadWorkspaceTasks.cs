/*
 * Holds the fixed list of tool names that stay usable before a startup readiness gate clears, and
 * the helpers and record types behind reading MCP resources. A resource's URI template is turned
 * into an anchored regex for routing. Its declared MIME type is looked up in
 * McpMetadata.Resources, defaulting to text/plain. A handler invoked through reflection has its
 * exception unwrapped and its string or Task<string> return bridged into a Task<string>. Request
 * carries the incoming uri, and ReadResourceResult carries uri, MIME type and content, serialized
 * under the JSON names and order set by their attributes. The routing helpers keep no state
 * between calls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol;
#nullable enable
namespace ReloadWorkspaceTasks
{
    /// <summary>Compile-time list of tools exposed before the startup gate clears.</summary>
    internal static class ReadinessExemptTools
    {
        /// <summary>
        /// Sorted F# set built from ExemptToolList, so a membership check does not have to walk the
        /// list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<string> ExemptToolSet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<string> ExemptToolList;
        /// <summary>
        /// Unlike the two readonly collections, this static int is writable and starts at zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ReadinessAttempts;

        /// <summary>
        /// The list must be built before the set, because the set is filled from it.
        /// </summary>
        static ReadinessExemptTools()
        {
            // Four names, in list order: reload_workspace, submit_mcp_feedback, list_resources,
            // read_resource.
            ExemptToolList = FSharpList<string>.Cons("reload_workspace", FSharpList<string>.Cons("submit_mcp_feedback", FSharpList<string>.Cons("list_resources", FSharpList<string>.Cons("read_resource", FSharpList<string>.Empty))));
            // The set holds the same names as ExemptToolList, for membership tests.
            ExemptToolSet = new FSharpSet<string>(ExemptToolList);
        }
    }
}
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// <summary>
    /// Stateless routing helpers; only McpMetadata.Resources is read, and nothing is written.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static class ReadResourceRouting
    {
        /// <summary>Indicates the serialized MIME type used when an MCP resource does not specify one explicitly.</summary>
        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const string DefaultMimeType = "text/plain";

        /// <summary>Converts an RFC 6570 URI template into a regular expression for routing.</summary>
        public static global::System.Text.RegularExpressions.Regex templateToRegex(string template)
        {
            // Regex.Escape turns a placeholder's opening brace into a backslash and brace but
            // leaves the closing brace as it is, which the pattern below relies on.
            string value = global::System.Text.RegularExpressions.Regex.Escape(template);
            string input = value;
            string replacement = "(?<$1>[^/]+)";
            // Matches a literal backslash, an opening brace, a captured name of one or more
            // non-brace characters, and a closing brace, so only escaped placeholders are
            // rewritten.
            string pattern = "\\\\\\{([^}]+)}";
            string text = global::System.Text.RegularExpressions.Regex.Replace(input, pattern, replacement);
            // Anchors both ends so the whole URI must match, not just a prefix or a substring.
            string pattern2 = "^" + text + "$";
            global::System.Text.RegularExpressions.RegexOptions options = global::System.Text.RegularExpressions.RegexOptions.Compiled;
            return new global::System.Text.RegularExpressions.Regex(pattern2, options);
        }

        /// <summary>Unwraps TargetInvocationException by exposing its InnerException when available.</summary>
        public static FSharpOption<Exception> handlerException(Exception ex)
        {
            // Reflection invocation wraps a handler's own exception in TargetInvocationException,
            // so only that wrapper is unwrapped.
            if (ex is TargetInvocationException tIE)
            {
                Exception innerException = tIE.InnerException;
                // If the wrapper has no inner exception, the wrapper itself is returned so the
                // caller still gets Some.
                int num = ((innerException != null) ? 1 : 0);
                if (num == 0)
                {
                    return FSharpOption<Exception>.Some(ex);
                }
                return FSharpOption<Exception>.Some(tIE.InnerException);
            }
            // Null is the F# None: any exception other than TargetInvocationException yields no
            // result, not Some of the exception itself.
            return null;
        }

        /// <summary>Bridges a resource handler's string or Task&lt;string&gt; return into a Task&lt;string&gt;.</summary>
        public static Task<string> resultTask(object? returned)
        {
            // A Task<string> is returned unchanged and is not awaited, so its faults reach the
            // caller's await.
            if (!(returned is Task<string> task))
            {
                if (!(returned is string text))
                {
                    string text2;
                    // Every return other than string or Task<string> ends in the throw below,
                    // including a non-generic Task or a Task<object>.
                    if (returned != null)
                    {
                        Type type = returned.GetType();
                        text2 = (type != null) ? type.FullName : null;
                    }
                    else
                    {
                        text2 = "null";
                    }
                    string text3 = text2;
                    // The message names the runtime type's full name, or 'null' when the handler
                    // returned nothing.
                    throw new InvalidOperationException("Resource method returned '" + text3 + "'; expected string or Task<string>.");
                }
                string result = text;
                // A plain string is wrapped in a completed task so callers handle both return
                // shapes alike.
                return Task.FromResult(result);
            }
            return task;
        }

        /// <summary>Resolves a URI template against the declared resources list and returns the declared MIME type, falling back to DefaultMimeType.</summary>
        public static string mimeTypeFor(string template)
        {
            // This is an exact, case-sensitive ordinal comparison against ResourceUri, not the
            // regex from templateToRegex. TryFind goes in array order, so if two resources share a
            // URI the first one's MIME type wins.
            FSharpOption<McpMetadata.ResourceInfo> fSharpOption = ArrayModule.TryFind(new TemplateMatcher(template), McpMetadata.Resources);
            if (fSharpOption == null)
            {
                return DefaultMimeType;
            }
            // The declared value is returned as stored; the default applies only when no resource
            // matches.
            McpMetadata.ResourceInfo value = fSharpOption.Value;
            return value.ResourceMimeType;
        }

        /// <summary>
        /// Predicate closure for ArrayModule.TryFind. It keeps the template in a field so Invoke
        /// can compare each resource against it.
        /// </summary>
        [Serializable]
        internal sealed class TemplateMatcher : FSharpFunc<McpMetadata.ResourceInfo, bool>
        {
            public string template;

            [DebuggerNonUserCode]
            internal TemplateMatcher(string template)
            {
                this.template = template;
            }

            public override bool Invoke(McpMetadata.ResourceInfo r)
            {
                return string.Equals(r.ResourceUri, template, StringComparison.Ordinal);
            }
        }
    }

    /// <summary>
    /// Immutable request and result records for the read_resource tool, with ordinal structural
    /// equality and ordering.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ReadResourceMcpData
    {
        /// <summary>Represents a request to read a named MCP resource.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Description("Request to read a named MCP resource.")]
        public sealed class Request : IEquatable<Request>, IComparable, IComparable<Request>, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Set only by the constructor; Uri exposes it read-only.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string uriValue;

            /// <summary>The Uri.</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [JsonPropertyName("uri")]
            [JsonPropertyOrder(0)]
            [Description("The MCP resource URI to read. Obtain valid URIs from list_resources. Examples: 'mcp://server/information', 'mcp://workspace/info', 'mcp://workspace/symbols/status', 'mcp://workspace/diagnostics/summary', 'mcp://workspace/diagnostics/detail/errors'.")]
            public string Uri
            {
                [DebuggerNonUserCode]
                get
                {
                    return uriValue;
                }
            }

            /// <summary>
            /// No validation is done, so a null or empty uri is stored as given. DynamicDependency
            /// keeps the fields and properties when trimming, so reflection-based JSON handling can
            /// still reach them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Request))]
            public Request(string uri)
            {
                uriValue = uri;
            }

            /// <summary>
            /// The F# '%+A' format prints the record structurally with its field names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ordinal comparison of uri only. A non-null instance sorts after null, and two nulls
            /// compare equal. The comparer local is fetched but never used.
            /// </summary>
            public int CompareTo(Request obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        return string.CompareOrdinal(uriValue, obj.uriValue);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts obj to Request, so an argument of another type throws InvalidCastException,
            /// and a null argument compares as 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Request)obj);
            }

            /// <summary>
            /// The comp argument is not consulted, so this gives the same result as
            /// CompareTo(Request).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Request obj2 = (Request)obj;
                if (this != null)
                {
                    if ((Request)obj != null)
                    {
                        return string.CompareOrdinal(uriValue, obj2.uriValue);
                    }
                    return 1;
                }
                if ((Request)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The comparer argument is ignored; a null uri hashes as 0. string.GetHashCode is
            /// randomized per process on modern .NET, so these hashes should not be persisted or
            /// shared across processes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int num2 = -1640531527;
                    string text = uriValue;
                    int hashCode;
                    if (text == null)
                    {
                        hashCode = 0;
                    }
                    else
                    {
                        string obj = text;
                        hashCode = obj.GetHashCode();
                    }
                    // With num starting at 0, this reduces to the constant plus the uri hash, the
                    // single step of the fold used for multi-field records.
                    num = num2 + (hashCode + (num << 6) + (num >> 2));
                    return num;
                }
                return 0;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Ordinal string equality of uri; comp is unused. A null instance equals only another
            /// null.
            /// </summary>
            public bool Equals(Request obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return string.Equals(uriValue, obj.uriValue);
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // An argument of another type, or null, gives false instead of throwing, unlike
                // CompareTo(object).
                if (obj is Request y)
                {
                    return Equals(y, comp);
                }
                return false;
            }

            /// <summary>
            /// Same test as the comparer overload, so both equality paths agree with GetHashCode.
            /// </summary>
            public bool Equals(Request obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return string.Equals(uriValue, obj.uriValue);
                    }
                    return false;
                }
                return obj == null;
            }

            public override bool Equals(object obj)
            {
                if (obj is Request y)
                {
                    return Equals(y);
                }
                return false;
            }
        }

        /// <summary>Represents the content of a resource read from the MCP server.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Description("Content of a resource read from the MCP server.")]
        public sealed class ReadResourceResult : IEquatable<ReadResourceResult>, IComparable, IComparable<ReadResourceResult>, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// The three backing fields are set once by the constructor and only read afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string uriValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string mimeTypeValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string contentValue;

            /// <summary>The Uri.</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [JsonPropertyName("uri")]
            [JsonPropertyOrder(0)]
            [Description("The resource URI that was read.")]
            public string Uri
            {
                [DebuggerNonUserCode]
                get
                {
                    return uriValue;
                }
            }

            /// <summary>The MimeType.</summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            [JsonPropertyName("mimeType")]
            [JsonPropertyOrder(1)]
            [Description("MIME type of the resource content.")]
            public string MimeType
            {
                [DebuggerNonUserCode]
                get
                {
                    return mimeTypeValue;
                }
            }

            /// <summary>The Content.</summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            [JsonPropertyName("content")]
            [JsonPropertyOrder(2)]
            [Description("Full resource content as a string. For JSON resources, this is a JSON string; for Markdown resources, this is the raw Markdown text.")]
            public string Content
            {
                [DebuggerNonUserCode]
                get
                {
                    return contentValue;
                }
            }

            /// <summary>
            /// Stores uri, mimeType and content as given, with no null checks.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReadResourceResult))]
            public ReadResourceResult(string uri, string mimeType, string content)
            {
                uriValue = uri;
                mimeTypeValue = mimeType;
                contentValue = content;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReadResourceResult, string>, Unit, string, string, ReadResourceResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Lexicographic ordering: uri first, then mimeType, then content, each by ordinal
            /// comparison. A later field decides only when all earlier fields are equal.
            /// </summary>
            public int CompareTo(ReadResourceResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        int num = string.CompareOrdinal(uriValue, obj.uriValue);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num2 = string.CompareOrdinal(mimeTypeValue, obj.mimeTypeValue);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        // Both earlier fields tied, so the content comparison gives the final
                        // result.
                        genericComparer = LanguagePrimitives.GenericComparer;
                        return string.CompareOrdinal(contentValue, obj.contentValue);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ReadResourceResult)obj);
            }

            /// <summary>
            /// The comparer argument is ignored; the cast throws for a non-ReadResourceResult
            /// argument.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReadResourceResult obj2 = (ReadResourceResult)obj;
                if (this != null)
                {
                    if ((ReadResourceResult)obj != null)
                    {
                        int num = string.CompareOrdinal(uriValue, obj2.uriValue);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num2 = string.CompareOrdinal(mimeTypeValue, obj2.mimeTypeValue);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        return string.CompareOrdinal(contentValue, obj2.contentValue);
                    }
                    return 1;
                }
                if ((ReadResourceResult)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the fields in reverse declaration order: content, then mimeType, then uri. A
            /// null field contributes 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int num2 = -1640531527;
                    string text = contentValue;
                    int hashCode;
                    if (text == null)
                    {
                        hashCode = 0;
                    }
                    else
                    {
                        string obj = text;
                        hashCode = obj.GetHashCode();
                    }
                    // After content, num is the constant plus the content hash. That value is
                    // shifted left by 6 and right by 2 and mixed into the next step, so swapping
                    // field values changes the result.
                    num = num2 + (hashCode + (num << 6) + (num >> 2));
                    int num3 = -1640531527;
                    text = mimeTypeValue;
                    int hashCode2;
                    if (text == null)
                    {
                        hashCode2 = 0;
                    }
                    else
                    {
                        string obj2 = text;
                        hashCode2 = obj2.GetHashCode();
                    }
                    num = num3 + (hashCode2 + (num << 6) + (num >> 2));
                    int num4 = -1640531527;
                    text = uriValue;
                    int hashCode3;
                    if (text == null)
                    {
                        hashCode3 = 0;
                    }
                    else
                    {
                        string obj3 = text;
                        hashCode3 = obj3.GetHashCode();
                    }
                    // The uri is folded last, so it has the least shifting applied. Equal records
                    // still hash equally because all three fields feed in.
                    num = num4 + (hashCode3 + (num << 6) + (num >> 2));
                    return num;
                }
                return 0;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// All three fields must match by ordinal comparison. The uri and mimeType checks
            /// short-circuit before the content, which can be long, is compared.
            /// </summary>
            public bool Equals(ReadResourceResult obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(uriValue, obj.uriValue))
                        {
                            if (string.Equals(mimeTypeValue, obj.mimeTypeValue))
                            {
                                return string.Equals(contentValue, obj.contentValue);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is ReadResourceResult y)
                {
                    return Equals(y, comp);
                }
                return false;
            }

            public bool Equals(ReadResourceResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(uriValue, obj.uriValue))
                        {
                            if (string.Equals(mimeTypeValue, obj.mimeTypeValue))
                            {
                                return string.Equals(contentValue, obj.contentValue);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Type-checked wrapper: other types and null give false, matching the comparer
            /// overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is ReadResourceResult y)
                {
                    return Equals(y);
                }
                return false;
            }
        }
    }
}
