/*
 * Builds the MCP server's metadata by reflecting over the tool and resource types in McpRegistry:
 * the free types first, then each gated group's types. Methods carrying McpServerToolAttribute or
 * McpServerResourceAttribute become ToolInfo and ResourceInfo records. Descriptions come from
 * DescriptionAttribute, and names fall back to the method name. Resource routes pair each URI
 * template with its handler and the names of the parameters a caller fills. McpRegistry's name
 * helpers apply the same attribute and name-fallback rule, so their names line up with those of
 * the discovered tools and resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpMetadata
{
    /// <summary>Every registered tool type, free ones first, then each gated group in order.</summary>
    internal static IEnumerable<Type> allToolTypes() =>
        McpRegistry.FreeToolTypes.Concat(McpRegistry.GatedGroups.SelectMany(g => g.toolTypes));

    /// <summary>
    /// Same order as allToolTypes: the free resource types first, then the resource types of each
    /// gated group.
    /// </summary>
    internal static IEnumerable<Type> allResourceTypes() =>
        McpRegistry.FreeResourceTypes.Concat(McpRegistry.GatedGroups.SelectMany(g => g.resourceTypes));

    /// <summary>
    /// DeclaredOnly leaves out inherited methods, and both static and instance public methods are
    /// scanned. A method without attribute T is dropped, so ordinary helper methods on a tool type
    /// never become tools.
    /// </summary>
    static IEnumerable<(MethodInfo Method, T Attribute)> attributed<T>(IEnumerable<Type> types) where T : Attribute =>
        from t in types
        from m in t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
        let a = m.GetCustomAttribute<T>()
        where a != null
        select (m, a);

    /// <summary>
    /// A member with no DescriptionAttribute gets an empty description instead of null.
    /// </summary>
    static string descriptionOf(MemberInfo m) => m.GetCustomAttribute<DescriptionAttribute>()?.Description ?? "";

    /// <summary>The tools in registration order; the request type is the one parameter a caller supplies.</summary>
    internal static ToolInfo[] discoverTools() =>
        attributed<McpServerToolAttribute>(allToolTypes()).Select(x =>
        {
            // When the attribute gives no Name, the CLR method name is the MCP name, e.g. a method
            // SearchSymbols with [McpServerTool] and no Name is listed as "SearchSymbols".
            string name = x.Attribute.Name ?? x.Method.Name;
            // Takes the first parameter that is neither SDK-injected nor a CancellationToken. A
            // tool with no such parameter gets no request type, and any later such parameters are
            // ignored.
            ParameterInfo request = x.Method.GetParameters()
                .FirstOrDefault(p => NotSdkInjectedFilter.Instance.Invoke(p) && NotCancellationTokenFilter.Instance.Invoke(p));
            // A name missing from McpToolConstants.Categories falls back to Workspace below.
            FSharpOption<McpToolCategory> category = MapModule.TryFind(name, McpToolConstants.Categories);
            return new ToolInfo(name, descriptionOf(x.Method), x.Attribute.ReadOnly,
                category != null ? category.Value : McpToolCategory.Workspace,
                request != null ? FSharpOption<Type>.Some(request.ParameterType) : null,
                tryResultType(x.Method));
        }).ToArray();

    /// <summary>
    /// Missing attribute values become an empty title, an empty URI template, and
    /// ReadResourceRouting.DefaultMimeType.
    /// </summary>
    internal static ResourceInfo[] discoverResources() =>
        attributed<McpServerResourceAttribute>(allResourceTypes()).Select(x =>
            new ResourceInfo(x.Attribute.Name ?? x.Method.Name, x.Attribute.Title ?? "", x.Attribute.UriTemplate ?? "",
                x.Attribute.MimeType ?? ReadResourceRouting.DefaultMimeType, descriptionOf(x.Method))).ToArray();

    /// <summary>(URI template, declaring type, handler, names of the caller-supplied parameters) per resource.</summary>
    internal static FSharpList<Tuple<string, Type, MethodInfo, FSharpList<string>>> discoverResourceRoutes() =>
        ListModule.OfSeq(attributed<McpServerResourceAttribute>(allResourceTypes()).Select(x =>
            Tuple.Create(x.Attribute.UriTemplate ?? "", x.Method.DeclaringType, x.Method,
                ListModule.OfSeq(x.Method.GetParameters()
                    .Where(p => NotSdkInjectedFilter.Instance.Invoke(p) && NotCancellationTokenFilter.Instance.Invoke(p))
                    .Select(p => p.Name)))));
}

public static partial class McpRegistry
{
    /// <summary>The MCP names of the tools the types declare, in declaration order.</summary>
    internal static FSharpList<string> toolNamesOf(FSharpList<Type> types) =>
        ListModule.OfSeq(types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
            .Select(m => (Method: m, Attribute: m.GetCustomAttribute<McpServerToolAttribute>()))
            .Where(x => x.Attribute != null)
            .Select(x => x.Attribute.Name ?? x.Method.Name));

    /// <summary>The MCP names of the resources the types declare, in declaration order.</summary>
    internal static FSharpList<string> resourceNamesOf(FSharpList<Type> types) =>
        ListModule.OfSeq(types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
            .Select(m => (Method: m, Attribute: m.GetCustomAttribute<McpServerResourceAttribute>()))
            .Where(x => x.Attribute != null)
            .Select(x => x.Attribute.Name ?? x.Method.Name));
}
