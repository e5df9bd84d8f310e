using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Services.ModelContextProtocol;

public static partial class McpSchemaTransform
{
    /// Starts a top-level transform: forgets the DU and $defs state of an earlier one on this thread.
    internal static void beginDefScope()
    {
        inFlightDus.Value.Clear();
        neededDefs.Value.Clear();
        builtDefs.Value.Clear();
    }

    /// Replaces every local "$ref" ("#/...") by a copy of the schema it points to, except refs into $defs
    /// (kept for recursive DUs) and refs already being followed (a cycle keeps its $ref).
    internal static JsonNode inlineLocalRefs(JsonNode node, FSharpSet<string> visiting, JsonNode root)
    {
        switch (node)
        {
            case JsonObject o:
                if (getProp(o, "$ref") is JsonValue rv && rv.GetValueKind() == JsonValueKind.String)
                {
                    string pointer = rv.GetValue<string>();
                    if (pointer.StartsWith("#", StringComparison.Ordinal) && !pointer.StartsWith("#/$defs/", StringComparison.Ordinal)
                        && !visiting.Contains(pointer))
                    {
                        JsonNode target = resolveJsonPointer(root, pointer).DeepClone();
                        if (target is JsonObject t)
                            foreach (var kv in o.ToList())
                                if (kv.Key != "$ref" && !t.ContainsKey(kv.Key)) t[kv.Key] = kv.Value?.DeepClone();
                        return inlineLocalRefs(target, visiting.Add(pointer), root);
                    }
                    return o;
                }
                foreach (var kv in o.ToList())
                    if (kv.Value is not null && kv.Key != "$defs")
                    {
                        var replaced = inlineLocalRefs(kv.Value, visiting, root);
                        if (!ReferenceEquals(replaced, kv.Value)) o[kv.Key] = replaced;
                    }
                return o;
            case JsonArray a:
                for (int i = 0; i < a.Count; i++)
                    if (a[i] is JsonNode item)
                    {
                        var replaced = inlineLocalRefs(item, visiting, root);
                        if (!ReferenceEquals(replaced, item)) a[i] = replaced;
                    }
                return a;
            default:
                return node;
        }
    }

    /// Drops "null" from a "type" list; a list left with one type becomes that type.
    internal static void stripNullFromType(JsonObject o)
    {
        if (getProp(o, "type") is not JsonArray types) return;
        var kept = types.Where(t => !isStringValue(t, "null")).Select(t => t?.DeepClone()).ToArray();
        o["type"] = kept.Length == 1 ? kept[0] : new JsonArray(kept);
    }

    /// True when a [JsonIgnore] lets the serializer leave the property out (any condition but Never).
    internal static bool isOmittableByJsonIgnore(PropertyInfo p) =>
        p.GetCustomAttribute<JsonIgnoreAttribute>() is JsonIgnoreAttribute a && a.Condition != JsonIgnoreCondition.Never;

    /// The rewrite of one schema node, given the CLR type it describes when known: string enums get their wire
    /// names, DUs their oneOf arms, record objects their real "required" list (options and omittable properties
    /// are optional, and lose "null" from their type), [MinItems] and [ExcludedEnumValues]; then properties, items
    /// and anyOf/oneOf/allOf arms are walked.
    internal static void transformNode(FSharpValueOption<Type> clrType, JsonNode node)
    {
        if (node is not JsonObject o) return;
        Type u = clrType.IsSome ? unwrapNullable(clrType.Item) : null;
        if (u is not null && u.IsEnum && hasStringEnumConverter(u))
        {
            applyStringEnumSchema(u, o);
            return;
        }
        if (u is not null)
        {
            var du = tryDuOneOf(u);
            if (du.IsSome && getProp(o, "oneOf") is null)
            {
                o.Remove("properties");
                o.Remove("required");
                o["type"] = JsonValue.Create("object");
                o["oneOf"] = du.Item.Invoke(null!);
                return;
            }
        }
        if (getProp(o, "properties") is JsonObject props)
        {
            var fieldMap = u is null ? MapModule.Empty<string, Type>() : recordFieldsCache.GetOrAdd(u, RecordFieldTypeMapFactory.Invoke);
            var propMap = u is null ? MapModule.Empty<string, PropertyInfo>() : recordPropertyInfosCache.GetOrAdd(u, RecordPropertyInfoMapFactory.Invoke);
            var minItems = u is null ? MapModule.Empty<string, int>() : MinItemsMapFactory.Invoke(u);
            var excluded = u is null ? MapModule.Empty<string, FSharpSet<string>>() : excludedEnumValuesCache.GetOrAdd(u, ExcludedEnumValuesMapFactory.Invoke);
            var isOptional = new OptionalPropertyPredicate(clrType.IsSome ? FSharpValueOption<Type>.NewValueSome(u) : clrType, props, fieldMap, propMap);
            var names = props.Select(kv => kv.Key).ToList();
            var optionalNames = SetModule.OfSeq(names.Where(isOptional.Invoke));
            foreach (var name in names)
            {
                var fieldType = MapModule.TryFind(name, fieldMap);
                if (props[name] is not JsonObject child)
                    continue;
                transformNode(fieldType is null ? FSharpValueOption<Type>.ValueNone : FSharpValueOption<Type>.NewValueSome(fieldType.Value), child);
                if (optionalNames.Contains(name))
                    stripNullFromType(child);
                if (MapModule.TryFind(name, minItems) is FSharpOption<int> n)
                    child["minItems"] = JsonValue.Create(n.Value);
                if (MapModule.TryFind(name, excluded) is FSharpOption<FSharpSet<string>> ex && getProp(child, "items") is JsonObject items
                    && getProp(items, "enum") is JsonArray values)
                    items["enum"] = new JsonArray(values.Where(v => !(v is JsonValue jv && jv.GetValueKind() == JsonValueKind.String && ex.Value.Contains(jv.GetValue<string>())))
                        .Select(v => v?.DeepClone()).ToArray());
            }
            var required = names.Where(new RequiredNamePredicate(optionalNames).Invoke).Select(n => (JsonNode)JsonValue.Create(n)).ToArray();
            if (required.Length > 0) o["required"] = new JsonArray(required);
            else o.Remove("required");
        }
        if (getProp(o, "items") is JsonNode itemsNode)
            transformNode(u is null ? FSharpValueOption<Type>.ValueNone : tryElementType(u), itemsNode);
        foreach (string key in new[] { "anyOf", "oneOf", "allOf" })
            if (getProp(o, key) is JsonArray arms)
                foreach (JsonNode arm in arms)
                    transformNode(FSharpValueOption<Type>.ValueNone, arm);
    }
}
