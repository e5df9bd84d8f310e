/*
 * Builds JSON Schema for F# discriminated unions that serialise as flat objects tagged by a string
 * discriminator, and supplies the reflection helpers that this schema code uses.
 * tryGetSchemaBuilder reads a type's JsonConverter attribute and returns a deferred builder when
 * the converter, or the converter a factory produces for the type, derives from the generic
 * McpDuConverter. Invoking that builder with a field-schema resolver runs oneOfArmsWith, which
 * emits one object arm for each union case. Case lists come from a process-wide concurrent cache,
 * and names pass through JsonPropertyName or camelCase, so the schema names match the wire names.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Services.ModelContextProtocol.Data;

/// <summary>
/// JSON Schema for discriminated unions serialised as an <c>object</c> with a
/// <c>kind</c> discriminator and flat fields.
/// </summary>
public static class McpDuSchema
{
    /// <summary>
    /// Compares by open generic definition, so every closed McpDuConverter&lt;T&gt; subtype
    /// matches; for the open typeof, the definition lookup returns the same type.
    /// </summary>
    internal static bool inheritsFromMcpDuConverter(Type cT)
    {
        var baseType = typeof(McpDuConverter<>).IsGenericType ? typeof(McpDuConverter<>).GetGenericTypeDefinition() : typeof(McpDuConverter<>);
        return InheritsGenericBase(baseType, cT);
    }

    /// <summary>
    /// Walks the base-type chain upward, testing cur itself first; stepping past object reaches
    /// null, which ends the search with false.
    /// </summary>
    internal static bool InheritsGenericBase(Type openBase, Type? cur) =>
        cur != null && (cur.IsGenericType && cur.GetGenericTypeDefinition() == openBase || InheritsGenericBase(openBase, cur.BaseType));

    /// <summary>
    /// Returns null, which is how F# represents None, when there is no converter attribute, when
    /// the converter is unrelated, or when a factory cannot be built or declines the type.
    /// </summary>
    internal static FSharpOption<FSharpFunc<FSharpFunc<Type, JsonNode>, JsonArray>>? tryGetSchemaBuilder(Type t)
    {
        if (t.GetCustomAttributes(typeof(JsonConverterAttribute), false)
                .FirstOrDefault() is not JsonConverterAttribute attr)
            return null;

        var ctype = attr.ConverterType;
        if (ctype == null)
            return null;

        if (inheritsFromMcpDuConverter(ctype))
            return FSharpOption<FSharpFunc<FSharpFunc<Type, JsonNode>, JsonArray>>.Some(new UnionArmsSchemaFunc(t));

        if (typeof(JsonConverterFactory).IsAssignableFrom(ctype))
        {
            try
            {
                // Needs a public parameterless constructor; any exception from construction or
                // from CreateConverter goes to the catch and yields null.
                var cf = (JsonConverterFactory)Activator.CreateInstance(ctype)!;
                if (!cf.CanConvert(t))
                    return null;

                // Default options are used only to learn the concrete converter type, and the
                // converter is then dropped.
                var jc = cf.CreateConverter(t, new JsonSerializerOptions());
                if (jc != null && inheritsFromMcpDuConverter(jc.GetType()))
                    return FSharpOption<FSharpFunc<FSharpFunc<Type, JsonNode>, JsonArray>>.Some(new UnionArmsSchemaFunc(t));

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        return null;
    }

    /// <summary>
    /// Defers schema building until a resolver is supplied, and always uses "kind", which matches
    /// DefaultDiscriminator.
    /// </summary>
    internal sealed class UnionArmsSchemaFunc : FSharpFunc<FSharpFunc<Type, JsonNode>, JsonArray>
    {
        private readonly Type type;
        internal UnionArmsSchemaFunc(Type t) => type = t;
        public override JsonArray Invoke(FSharpFunc<Type, JsonNode> resolve)
            => oneOfArmsWith("kind", type, resolve);
    }

    public static JsonArray oneOfArmsWith(string discriminator, Type t,
        FSharpFunc<Type, JsonNode> resolveFieldSchema)
    {
        var arms = new JsonArray();

        // Example: a case Circle with Radius: float and Label: string option gives the properties
        // kind (const "circle"), radius and label, with required [kind, radius].
        foreach (var c in McpDuConverter.cachedCases.Invoke(t))
        {
            var tag = new JsonObject { ["type"] = "object" };

            var discriminatorSchema = new JsonObject { ["type"] = "string", ["const"] = McpDuConverter.camelCase(c.Name) };

            var node = new JsonObject { [discriminator] = discriminatorSchema };

            var required = new JsonArray { discriminator };

            foreach (var f in c.GetFields())
            {
                var wireName = McpDuConverter.fieldWireName(f);
                var fieldType = f.PropertyType;
                var optional = McpDuConverter.isOption(fieldType);

                // Option and value-option fields are described by their payload type and are left
                // out of required, so an absent property stands for none.
                var inner = optional ? fieldType.GetGenericArguments()[0] : fieldType;
                node[wireName] = resolveFieldSchema.Invoke(inner);

                if (!optional) required.Add(wireName);
            }

            tag["properties"] = node;
            tag["required"] = required;
            // Closes each arm, so an object that carries another case's fields fails validation.
            tag["additionalProperties"] = false;

            arms.Add(tag);
        }

        return arms;
    }
}

public static class McpDuConverter
{
    /// <summary>
    /// Default discriminator property name.
    /// </summary>
    public const string DefaultDiscriminator = "kind";

    /// <summary>
    /// Lowers only the first character, so "Circle" becomes "circle" and "URL" becomes "uRL"; null,
    /// empty and already-lower strings come back unchanged.
    /// </summary>
    internal static string camelCase(string s)
    {
        if (string.IsNullOrEmpty(s))
            return s;

        if (char.IsLower(s[0]))
            return s;

        return char.ToLowerInvariant(s[0]) + s.Substring(1);
    }

    /// <summary>
    /// A non-empty JsonPropertyName wins; otherwise the property name is camel-cased.
    /// </summary>
    internal static string fieldWireName(PropertyInfo f)
    {
        var jpn = f.GetCustomAttributes(typeof(JsonPropertyNameAttribute), false)
            .FirstOrDefault() as JsonPropertyNameAttribute;
        if (jpn != null && !string.IsNullOrEmpty(jpn.Name))
            return jpn.Name;

        return camelCase(f.Name);
    }

    internal static bool isOption(Type t) =>
           t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FSharpOption<>)
        || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FSharpValueOption<>);

    internal static Type optionInner(Type t) => t.GetGenericArguments()[0];

    /// <summary>
    /// FSharpOption's None is null at runtime, so no union value is built; value options need their
    /// ValueNone case constructed.
    /// </summary>
    internal static object? noneOf(Type t)
    {
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FSharpOption<>))
            return null;

        var nc = FSharpType.GetUnionCases(t, null).First(c => c.Name == "ValueNone");
        return FSharpValue.MakeUnion(nc, Array.Empty<object>(), null);
    }

    /// <summary>
    /// Expects t to be a constructed option or value option, and chooses the case name from its
    /// generic definition.
    /// </summary>
    internal static object someOf(Type t, object payload)
    {
        var cases = FSharpType.GetUnionCases(t, null);
        var someName = t.GetGenericTypeDefinition() == typeof(FSharpOption<>) ? "Some" : "ValueSome";
        var sc = cases.First(c => c.Name == someName);
        return FSharpValue.MakeUnion(sc, new[] { payload }, null);
    }

    internal static readonly ConcurrentDictionary<Type, UnionCaseInfo[]> UnionCasesCache = new();

    /// <summary>
    /// Includes non-public cases, so unions with a private representation are still listed; each
    /// type is reflected once and is then served from the cache.
    /// </summary>
    internal static readonly FSharpFunc<Type, UnionCaseInfo[]> cachedCases =
        FSharpFunc<Type, UnionCaseInfo[]>.FromConverter(
            ty => UnionCasesCache.GetOrAdd(ty,
                t => FSharpType.GetUnionCases(t, FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic))));
}
