/*
 * Describes the server's tools and resources as immutable records, and answers lookups against a
 * capability catalog owned by ReloadWorkspaceTasks. Reflection helpers decide which handler
 * parameters the caller must supply and what result type a handler produces. tryGetSignature scans
 * the tool array with a ToolNameMatcher and returns the matched tool's request and result types.
 * ResourceInfo compares, hashes and tests equality over all five of its string fields, and
 * ToolInfo does the same over its six fields. The small function-object classes at the end are
 * single-instance predicates and key selectors for use with F# collection functions.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Tools;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpMetadata
{
    // Identifies parameters the MCP SDK injects; these are excluded from the caller
    // facing request shape because the SDK supplies them from ambient context.
    internal static bool isSdkInjected(ParameterInfo p)
    {
        // Only these exact types count, plus RequestContext<T> for any T. A parameter of a derived
        // or wrapping type is still treated as caller-supplied.
        var t = p.ParameterType;
        return t == typeof(CancellationToken)
            || t == typeof(McpServer)
            || t == typeof(IServiceProvider)
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(RequestContext<>));
    }

    // Derives the result shape from a tool handler's return type:
    // Task<T> yields T, any other return type yields None.
    internal static FSharpOption<Type> tryResultType(MethodInfo m)
    {
        // For example, Task<string> yields Some(string). A plain Task, ValueTask<T> or a
        // synchronous string return all yield None, because only the generic Task<> definition is
        // matched.
        var t = m.ReturnType;

        // A null FSharpOption is how None is represented, so the null branch means "no result
        // type".
        return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Task<>)
            ? FSharpOption<Type>.Some(t.GetGenericArguments()[0])
            : null;
    }

    /// <summary>
    /// These four properties read the catalog on every access and do not cache it, so each call
    /// sees whatever the catalog currently holds.
    /// </summary>
    public static ToolInfo[] Tools => ReloadWorkspaceTasks.CapabilityCatalog.AllTools;
    public static ResourceInfo[] Resources => ReloadWorkspaceTasks.CapabilityCatalog.AllResources;
    public static FSharpList<Tuple<string, Type, MethodInfo, FSharpList<string>>> ResourceRoutes => ReloadWorkspaceTasks.CapabilityCatalog.ResourceRoutes;
    public static Tuple<McpToolCategory, ToolInfo[]>[] ToolsByCategory => ReloadWorkspaceTasks.CapabilityCatalog.ToolsByCategory;

    // Returns the parameter and result shape for the named tool, or None if no such tool exists.
    public static FSharpOption<Tuple<FSharpOption<Type>, FSharpOption<Type>>> tryGetSignature(string toolName)
    {
        // TryFind stops at the first tool whose name matches exactly (ordinal, case-sensitive), so
        // with duplicate names the earliest entry in Tools wins. If nothing matches, the null
        // option falls through to the discard arm and becomes None.
        return ArrayModule.TryFind(new ToolNameMatcher(toolName), Tools) switch
        {
            var found when found != null => FSharpOption<Tuple<FSharpOption<Type>, FSharpOption<Type>>>.Some(new Tuple<FSharpOption<Type>, FSharpOption<Type>>(found.Value.RequestType, found.Value.ResultType)),
            _ => null,
        };
    }

    /// <summary>
    /// Orders resources ordinally by Name, then Title, Uri, MimeType and Description, returning at
    /// the first field that differs. Null strings sort before non-null ones, as
    /// string.CompareOrdinal does.
    /// </summary>
    internal static int CompareResourcesGeneric(ResourceInfo @this, ResourceInfo obj, Unit unitVar)
    {
        int result = string.CompareOrdinal(@this.ResourceName, obj.ResourceName);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceTitle, obj.ResourceTitle);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceUri, obj.ResourceUri);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceMimeType, obj.ResourceMimeType);
        if (result != 0)
        {
            return result;
        }
        return string.CompareOrdinal(@this.ResourceDescription, obj.ResourceDescription);
    }

    /// <summary>
    /// Uses the same field order and ordinal rules as CompareResourcesGeneric, so both CompareTo
    /// overloads rank any pair identically.
    /// </summary>
    internal static int CompareResourcesOrdinal(ResourceInfo @this, ResourceInfo objTemp, Unit unitVar)
    {
        int result = string.CompareOrdinal(@this.ResourceName, objTemp.ResourceName);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceTitle, objTemp.ResourceTitle);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceUri, objTemp.ResourceUri);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.ResourceMimeType, objTemp.ResourceMimeType);
        if (result != 0)
        {
            return result;
        }
        return string.CompareOrdinal(@this.ResourceDescription, objTemp.ResourceDescription);
    }

    /// <summary>
    /// Folds the fields in reverse declaration order into a running hash that starts at 0. At each
    /// step the field's hash is added to the constant and to (hash &lt;&lt; 6) + (hash &gt;&gt; 2).
    /// A null field contributes 0, and overflow wraps. String hashes vary between processes in
    /// .NET, so the result is not a stable persisted key.
    /// </summary>
    internal static int HashResourceInfo(ResourceInfo @this, Unit unitVar)
    {
        int hash = 0;
        hash = -1640531527 + ((@this.ResourceDescription?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.ResourceMimeType?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.ResourceUri?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.ResourceTitle?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.ResourceName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// Mirrors a method's externally visible shape: its name, description and
    /// read-only intent, with the request and result types where they exist.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ToolInfo : IEquatable<ToolInfo>, IStructuralEquatable
    {
        /// <summary>
        /// Only the constructor assigns these fields, and the public read-only properties expose
        /// them.
        /// </summary>
        internal string ToolName;
        internal string ToolDescription;
        internal bool IsReadOnly;
        internal McpToolCategory ToolCategory;
        internal FSharpOption<Type> ToolRequestType;
        internal FSharpOption<Type> ToolResultType;

        /// <summary>
        /// The Field index records each value's position in the record. The hash, equality and
        /// structured printing all work over these six values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name => ToolName;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Description => ToolDescription;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool ReadOnly => IsReadOnly;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public McpToolCategory Category => ToolCategory;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<Type> RequestType => ToolRequestType;
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<Type> ResultType => ToolResultType;

        /// <summary>
        /// DynamicDependency keeps this type's fields and properties when the app is trimmed, so
        /// reflection-based formatting such as ToString can still reach them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToolInfo))]
        public ToolInfo(string name, string description, bool readOnly, McpToolCategory category, FSharpOption<Type> requestType, FSharpOption<Type> resultType)
        {
            ToolName = name;
            ToolDescription = description;
            IsReadOnly = readOnly;
            ToolCategory = category;
            ToolRequestType = requestType;
            ToolResultType = resultType;
        }

        public override string ToString()
        {
            // "%+A" prints the record structurally, with each field's name and value, for
            // diagnostics.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ToolInfo, string>>(
                new PrintfFormat<FSharpFunc<ToolInfo, string>, Unit, string, string, ToolInfo>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Hashes fields from last to first: option types through the supplied comparer, the
            // category as its underlying int, and ReadOnly as 0 or 1. Tools that are equal under
            // Equals therefore hash the same.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ToolResultType) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ToolRequestType) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((int)ToolCategory + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((IsReadOnly ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((ToolDescription?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((ToolName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ToolInfo obj, IEqualityComparer comp)
        {
            // Strings are compared ordinally and the option types through the supplied comparer.
            // The && chain stops at the first mismatch, and a null argument is never equal.
            return obj != null
                && string.Equals(ToolName, obj.ToolName)
                && string.Equals(ToolDescription, obj.ToolDescription)
                && IsReadOnly == obj.IsReadOnly
                && ToolCategory == obj.ToolCategory
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ToolRequestType, obj.ToolRequestType)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ToolResultType, obj.ToolResultType);
        }

        /// <summary>
        /// Anything that is not a ToolInfo, including null, fails the pattern and returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ToolInfo other && Equals(other, comp);
        }

        public bool Equals(ToolInfo obj)
        {
            // Same field checks as the comparer overload, except the option types use F#'s default
            // structural equality, which compares the wrapped Type values.
            return obj != null
                && string.Equals(ToolName, obj.ToolName)
                && string.Equals(ToolDescription, obj.ToolDescription)
                && IsReadOnly == obj.IsReadOnly
                && ToolCategory == obj.ToolCategory
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ToolRequestType, obj.ToolRequestType)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ToolResultType, obj.ToolResultType);
        }

        public override bool Equals(object obj)
        {
            return obj is ToolInfo other && Equals(other);
        }
    }

    /// Mirrors a resource method: its identity and presentation.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ResourceInfo : IEquatable<ResourceInfo>, IStructuralEquatable, IComparable<ResourceInfo>, IComparable, IStructuralComparable
    {
        internal string ResourceName;
        internal string ResourceTitle;
        internal string ResourceUri;
        internal string ResourceMimeType;
        internal string ResourceDescription;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name => ResourceName;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Title => ResourceTitle;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Uri => ResourceUri;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string MimeType => ResourceMimeType;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Description => ResourceDescription;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ResourceInfo))]
        public ResourceInfo(string name, string title, string uri, string mimeType, string description)
        {
            ResourceName = name;
            ResourceTitle = title;
            ResourceUri = uri;
            ResourceMimeType = mimeType;
            ResourceDescription = description;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ResourceInfo, string>>(
                new PrintfFormat<FSharpFunc<ResourceInfo, string>, Unit, string, string, ResourceInfo>("%+A")).Invoke(this);
        }

        // Ordinal comparison, field by field in declaration order.
        public int CompareTo(ResourceInfo obj)
        {
            // A null argument ranks after this instance, so any instance compares greater than
            // null.
            return obj != null ? CompareResourcesGeneric(this, obj, null) : 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws for a non-ResourceInfo argument; a null argument casts to null and
            // yields 1 through the typed overload.
            return CompareTo((ResourceInfo)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ResourceInfo)obj;
            // The comparer argument plays no part; ordering is always ordinal by field.
            return other != null ? CompareResourcesOrdinal(this, other, null) : 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Every comparer gives the same hash, which matches Equals(ResourceInfo,
            // IEqualityComparer), since that also ignores the comparer.
            return HashResourceInfo(this, null);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ResourceInfo obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ResourceInfo other && Equals(other, comp);
        }

        public bool Equals(ResourceInfo obj)
        {
            // Plain ordinal string equality over all five fields. Two null values in the same
            // field count as equal.
            return obj != null
                && string.Equals(ResourceName, obj.ResourceName)
                && string.Equals(ResourceTitle, obj.ResourceTitle)
                && string.Equals(ResourceUri, obj.ResourceUri)
                && string.Equals(ResourceMimeType, obj.ResourceMimeType)
                && string.Equals(ResourceDescription, obj.ResourceDescription);
        }

        public override bool Equals(object obj)
        {
            return obj is ResourceInfo other && Equals(other);
        }
    }

    /// <summary>
    /// Key selector that reads the category from a (category, tools) pair. Callers share the single
    /// Instance instead of allocating a new one.
    /// </summary>
    internal sealed class CategorySelector : FSharpFunc<Tuple<McpToolCategory, ToolInfo[]>, McpToolCategory>
    {
        internal CategorySelector()
        {
        }

        public override McpToolCategory Invoke(Tuple<McpToolCategory, ToolInfo[]> tupledArg)
        {
            return tupledArg.Item1;
        }

        internal static readonly CategorySelector Instance = new CategorySelector();
    }

    /// <summary>
    /// Key selector that reads a tool's category. Like the other function objects here, it has no
    /// state, so one shared Instance is enough.
    /// </summary>
    internal sealed class ToolCategorySelector : FSharpFunc<ToolInfo, McpToolCategory>
    {
        internal ToolCategorySelector()
        {
        }

        public override McpToolCategory Invoke(ToolInfo t)
        {
            return t.ToolCategory;
        }

        internal static readonly ToolCategorySelector Instance = new ToolCategorySelector();
    }

    /// <summary>
    /// Keeps a parameter only when the caller must supply it, the exact negation of isSdkInjected.
    /// </summary>
    internal sealed class NotSdkInjectedFilter : FSharpFunc<ParameterInfo, bool>
    {
        internal NotSdkInjectedFilter()
        {
        }

        public override bool Invoke(ParameterInfo p)
        {
            return !isSdkInjected(p);
        }

        internal static readonly NotSdkInjectedFilter Instance = new NotSdkInjectedFilter();
    }

    /// <summary>
    /// Narrower than NotSdkInjectedFilter: only CancellationToken is dropped, so McpServer,
    /// IServiceProvider and RequestContext&lt;T&gt; parameters pass through.
    /// </summary>
    internal sealed class NotCancellationTokenFilter : FSharpFunc<ParameterInfo, bool>
    {
        internal NotCancellationTokenFilter()
        {
        }

        public override bool Invoke(ParameterInfo p)
        {
            return p.ParameterType != typeof(CancellationToken);
        }

        internal static readonly NotCancellationTokenFilter Instance = new NotCancellationTokenFilter();
    }

    /// <summary>
    /// Unlike the other function objects, this one captures state, so tryGetSignature builds a new
    /// instance for each lookup.
    /// </summary>
    internal sealed class ToolNameMatcher : FSharpFunc<ToolInfo, bool>
    {
        public string toolName;

        internal ToolNameMatcher(string toolName)
        {
            this.toolName = toolName;
        }

        public override bool Invoke(ToolInfo t)
        {
            // Ordinal, case-sensitive match. A null toolName matches only tools whose name is also
            // null.
            return string.Equals(t.ToolName, toolName);
        }
    }
}
