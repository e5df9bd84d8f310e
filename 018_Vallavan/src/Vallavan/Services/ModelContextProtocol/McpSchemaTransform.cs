/*
 * Rewrites the JSON Schemas a tool advertises for its input and output, using CLR type knowledge
 * where a type is given. The public entry points parse the incoming JsonElement into a mutable
 * JsonNode tree, inline local $ref pointers, run transformNode over it with the optional CLR type,
 * attach any collected $defs and serialize the tree back. F# union types that have a registered
 * schema builder are built as {type:"object", oneOf:[arms]} instead, with resolveSchemaForType
 * handed to the builder as the callback for field types. Recursive unions are tracked in three
 * thread-local collections (in-flight types, needed definition names, built bodies), so an entry
 * calls beginDefScope first and attachDefs last. Record metadata comes from reflection helpers
 * that key fields by their JSON wire names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Schema;
using System.Text.Json.Serialization;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Vallavan.Services.ModelContextProtocol.Data;

// The schema rewrite applied before a tool's schemas are advertised.
namespace Vallavan.Services.ModelContextProtocol;

[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
public static partial class McpSchemaTransform
{
    /// <summary>
    /// Static, so one value is shared by every thread, unlike the thread-local definition state
    /// further down; it defaults to true.
    /// </summary>
    public static bool Enabled { get; set; } = true;

    // -------------------------------------------------------------------
    // JSON node helpers
    // -------------------------------------------------------------------

    internal static JsonNode? getProp(JsonObject o, string name)
    {
        // TryGetPropertyValue yields null both for a missing key and for a key whose value is JSON
        // null, so callers cannot tell the two apart from this result alone;
        // transformInputWithType adds ContainsKey where that difference matters.
        JsonNode? v = null;
        o.TryGetPropertyValue(name, out v);
        return v;
    }

    internal static bool isNullValue(JsonNode? n)
    {
        // A C# null node is how System.Text.Json represents a JSON null literal inside a
        // JsonObject or JsonArray, so it counts as null here.
        if (n is null) return true;
        // Covers a JsonValue that wraps a null element; objects and arrays always give false.
        if (n is JsonValue v) return v.GetValueKind() == JsonValueKind.Null;
        return false;
    }

    internal static bool isStringValue(JsonNode? n, string expected)
    {
        // Only a string value can match, and the comparison is ordinal and case-sensitive, so
        // "Null" does not match "null".
        if (n is JsonValue v && v.GetValueKind() == JsonValueKind.String)
            return string.Equals(v.GetValue<string>(), expected);
        return false;
    }

    /// True if the `type` keyword is, or lists, "null".
    internal static bool typeAdmitsNull(JsonNode? typeNode)
    {
        // Handles the array form of `type`: ["string","null"] gives true, ["string"] gives false.
        if (typeNode is JsonArray arr)
            return Enumerable.Any(arr, (JsonNode? e) => isStringValue(e, "null"));
        return isStringValue(typeNode, "null");
    }

    /// True if the `enum` keyword lists a null value.
    internal static bool enumAdmitsNull(JsonNode? enumNode) =>
        enumNode is JsonArray arr && Enumerable.Any(arr, isNullValue);

    /// Optional by schema: its type or its enum admits null.
    internal static bool isOptionalBySchema(JsonNode? propSchema) =>
        propSchema is JsonObject o && (typeAdmitsNull(getProp(o, "type")) || enumAdmitsNull(getProp(o, "enum")));

    // -------------------------------------------------------------------
    // Helpers
    // -------------------------------------------------------------------

    internal static bool isOption(global::System.Type t) =>
        t.IsGenericType && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(t.GetGenericTypeDefinition(), typeof(FSharpOption<object>).GetGenericTypeDefinition());

    /// <summary>
    /// The struct ValueOption counterpart of isOption; both compare open generic definitions, so
    /// the type argument plays no part.
    /// </summary>
    internal static bool isVOption(global::System.Type t) =>
        t.IsGenericType && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(t.GetGenericTypeDefinition(), typeof(FSharpValueOption<object>).GetGenericTypeDefinition());

    internal static global::System.Type unwrapNullable(global::System.Type t)
    {
        // Removes one wrapper layer only: FSharpOption<int> and Nullable<int> both give int, while
        // FSharpOption<FSharpOption<int>> gives FSharpOption<int>.
        if (isOption(t) || isVOption(t)) return t.GetGenericArguments()[0];
        if (t.IsGenericType && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(t.GetGenericTypeDefinition(), typeof(global::System.Nullable<int>).GetGenericTypeDefinition()))
            return t.GetGenericArguments()[0];
        return t;
    }

    internal static FSharpValueOption<global::System.Type> tryElementType(global::System.Type t)
    {
        // One nullable layer is peeled first, so an `int list option` reports int.
        var u = unwrapNullable(t);
        if (u.IsArray)
            return FSharpValueOption<global::System.Type>.NewValueSome(u.GetElementType());
        if (u.IsGenericType)
        {
            var d = u.GetGenericTypeDefinition();
            // Generic definitions are compared exactly, so only F# list, IEnumerable<T> itself, F#
            // Set and ImmutableArray count; a List<string> falls through to ValueNone even though
            // it is enumerable, and string, not being generic, gives ValueNone rather than char.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(d, typeof(FSharpList<object>).GetGenericTypeDefinition()) ||
                Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(d, typeof(global::System.Collections.Generic.IEnumerable<object>).GetGenericTypeDefinition()) ||
                Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(d, typeof(FSharpSet<global::System.IComparable>).GetGenericTypeDefinition()) ||
                Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(d, typeof(ImmutableArray<object>).GetGenericTypeDefinition()))
                return FSharpValueOption<global::System.Type>.NewValueSome(u.GetGenericArguments()[0]);
        }
        return FSharpValueOption<global::System.Type>.ValueNone;
    }

    /// Memo: record Type → (json-wire name → field Type).
    internal static ConcurrentDictionary<global::System.Type, FSharpMap<string, global::System.Type>> recordFieldsCache { get; } =
        new();

    /// Memo: record Type → (json-wire name → PropertyInfo), for reading the C# property
    /// attributes of a field.
    internal static ConcurrentDictionary<global::System.Type, FSharpMap<string, global::System.Reflection.PropertyInfo>>
        recordPropertyInfosCache { get; } = new();

    /// [<Description("...")>] string, trimmed; None if none / whitespace-only.
    internal static FSharpOption<string>? tryDescription(global::System.Reflection.ICustomAttributeProvider provider)
    {
        // inherit is true, so a DescriptionAttribute on a base member is found as well.
        var attrs = provider.GetCustomAttributes(typeof(DescriptionAttribute), true);
        if (attrs is null || attrs.Length == 0) return null;
        // Only the first attribute returned is used.
        var attr = attrs[0] as DescriptionAttribute;
        if (attr is null) return null;
        var s = attr.Description;
        // Blank or whitespace-only text counts as no description; F# None is returned as C# null.
        if (string.IsNullOrWhiteSpace(s)) return null;
        return FSharpOption<string>.Some(s.Trim());
    }

    /// Memo: record Type → json-wire names whose field carries [<PrismPathUri>].
    internal static ConcurrentDictionary<global::System.Type, FSharpSet<string>> prismPathPropsCache { get; } =
        new();

    /// Memo: record type → (json-wire name → N) for properties carrying
    /// [<McpData.MinItems(N)>].
    internal static ConcurrentDictionary<global::System.Type, FSharpMap<string, int>>
        minItemsPropsCache { get; } = new();

    /// The wire name of an enum member: its `[<JsonStringEnumMemberName("...")>]`
    /// value if it has one, else the member's own name.
    internal static string enumMemberWireName(global::System.Type enumType, string memberName)
    {
        // Enum members are public static fields, which is how their attributes are reached.
        var field = enumType.GetField(memberName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static);
        // A name that is not a declared member comes back unchanged.
        if (field is null) return memberName;
        var first = Microsoft.FSharp.Collections.SeqModule.TryHead(
            Microsoft.FSharp.Collections.SeqModule.Cast<JsonStringEnumMemberNameAttribute>(
                field.GetCustomAttributes(typeof(JsonStringEnumMemberNameAttribute), false)));
        // An attribute with an empty name falls back to the member name; a member Function tagged
        // "function" gives "function", an untagged one gives "Function".
        return first is not null && !string.IsNullOrEmpty(first.Value.Name) ? first.Value.Name : memberName;
    }

    /// The wire names of the enum members excluded by a `[<ExcludedEnumValues(...)>]`
    /// field, resolved against the enum's member metadata
    /// (`[<JsonStringEnumMemberName>]` included).
    internal static FSharpSet<string> excludedKindWireNames(
        global::System.Type recordType,
        global::System.Reflection.PropertyInfo p,
        McpData.McpSymbolKind[] kinds)
    {
        // The element type is found through tryElementType, so the property may be a list, array,
        // set or an option of one; anything else throws with the record and property named in the
        // message.
        if (!tryElementType(p.PropertyType).Equals(FSharpValueOption<global::System.Type>.NewValueSome(typeof(McpData.McpSymbolKind))))
            throw new InvalidOperationException(recordType.Name + "." + p.Name + ": ExcludedEnumValues applies to a list of McpSymbolKind.");
        // Each excluded kind is turned back into its member name and then its wire name, matching
        // what stringEnumMemberNames produces for the same enum.
        return SetModule.OfArray(Array.ConvertAll(
            kinds,
            k => enumMemberWireName(typeof(McpData.McpSymbolKind), Enum.GetName(k)!)));
    }

    /// Memo: record type → (json-wire name → excluded enum wire names).
    internal static ConcurrentDictionary<global::System.Type, FSharpMap<string, FSharpSet<string>>>
        excludedEnumValuesCache { get; } = new();

    /// True iff the enum carries a JsonConverter attribute of the
    /// `JsonStringEnumConverter` family, i.e. its wire form is the member names.
    internal static bool hasStringEnumConverter(global::System.Type enumType)
    {
        // Non-enum types never get the string rewrite.
        if (!enumType.IsEnum) return false;
        var attrs = enumType.GetCustomAttributes(typeof(JsonConverterAttribute), true);
        // Converters are recognised by simple type name only; a generic converter's name carries
        // the backtick arity suffix, e.g. JsonStringEnumConverter`1, hence the StartsWith checks.
        return Enumerable.Cast<JsonConverterAttribute>(attrs)
            .Any((JsonConverterAttribute attr) =>
                attr.ConverterType is global::System.Type t
                && (string.Equals(t.Name, "JsonStringEnumConverter")
                    || t.Name.StartsWith("JsonStringEnumConverter`")
                    || string.Equals(t.Name, "McpJsonStringEnumConverter")
                    || t.Name.StartsWith("McpJsonStringEnumConverter`")
                    || string.Equals(t.Name, "ValidatingJsonStringEnumConverterFactory")));
    }

    /// <summary>
    /// Wire names in the order Enum.GetNames returns the members, each resolved through
    /// enumMemberWireName.
    /// </summary>
    internal static FSharpList<string> stringEnumMemberNames(global::System.Type enumType) =>
        ListModule.OfArray(Array.ConvertAll(
            Enum.GetNames(enumType),
            name => enumMemberWireName(enumType, name)));

    /// Rewrite `{"type":"integer",...,"enum":[0,1,...]}`
    /// into `{"type":"string",...,"enum":[member wire names]}`,
    /// keeping the other keywords such as the description.
    internal static void applyStringEnumSchema(global::System.Type enumType, JsonObject obj)
    {
        // Example: {"type":"integer","description":"d","enum":[0,1]} for members A and B becomes
        // {"description":"d","type":"string","enum":["A","B"]}.
        var names = stringEnumMemberNames(enumType);
        // Removing before reassigning puts type and enum after the keywords that are kept, since
        // JsonObject keeps insertion order.
        obj.Remove("type");
        obj.Remove("enum");
        obj["type"] = JsonValue.Create("string");
        var enumArr = new JsonArray();
        // Walks the F# list cell by cell; the final empty cell has a null TailOrNull, so it is
        // never read as an element.
        for (var e = names; !ReferenceEquals(e.TailOrNull, null); e = e.TailOrNull)
            enumArr.Add(JsonValue.Create(e.HeadOrDefault));
        obj["enum"] = enumArr;
    }

    // -------------------------------------------------------------------
    // DU schemas
    // -------------------------------------------------------------------

    /// DU types whose builder is currently running on this thread.
    internal static ThreadLocal<System.Collections.Generic.HashSet<global::System.Type>> inFlightDus { get; } =
        new(() => new(System.Collections.Generic.ReferenceEqualityComparer.Instance));

    /// Collected definition names (type names) for $defs promotion.
    internal static ThreadLocal<System.Collections.Generic.HashSet<string>> neededDefs { get; } =
        new(() => new System.Collections.Generic.HashSet<string>());

    /// $defs map to return at the end (name → body), emitted by `attachDefs`.
    internal static ThreadLocal<System.Collections.Generic.Dictionary<string, JsonNode>> builtDefs { get; } =
        new(() => new System.Collections.Generic.Dictionary<string, JsonNode>());

    /// Attach any collected builtDefs as a `$defs` object on the given schema node.
    /// Mutates root in place; existing definitions are kept.
    internal static void attachDefs(JsonNode root)
    {
        // Nothing collected on this thread means no $defs key is added.
        if (builtDefs.Value.Count <= 0) return;
        // A non-object root, such as a boolean schema, cannot carry $defs and is left alone.
        if (root is not JsonObject o) return;
        var defsNode = getProp(o, "$defs");
        var defsObj = defsNode as JsonObject;
        // An existing $defs object is reused so its definitions stay.
        if (defsObj is null)
        {
            defsObj = new JsonObject();
            o["$defs"] = defsObj;
        }
        foreach (var kv in builtDefs.Value)
        {
            var existing = getProp(defsObj, kv.Key);
            // A name already defined in the tree keeps its existing body; collected bodies only
            // fill gaps.
            if (existing is null) defsObj[kv.Key] = kv.Value;
        }
    }

    /// <summary>
    /// Keyed by the simple Type.Name, the same key used in neededDefs and builtDefs; a union named
    /// Shape gives "#/$defs/Shape".
    /// </summary>
    internal static string defPointer(global::System.Type t) => $"#/$defs/{t.Name}";

    internal static JsonNode refNode(global::System.Type t)
    {
        var o = new JsonObject();
        o["$ref"] = JsonValue.Create(defPointer(t));
        return o;
    }

    /// The trimmed [<Description>] of a union case; None if absent or blank.
    internal static FSharpOption<string>? tryDescriptionFromCase(UnionCaseInfo @case) =>
        ArrayModule.TryPick(
            FuncConvert.FromFunc<object, FSharpOption<string>>(a =>
                a is DescriptionAttribute d && !string.IsNullOrWhiteSpace(d.Description)
                    ? FSharpOption<string>.Some(d.Description.Trim())
                    : null),
            @case.GetCustomAttributes(typeof(DescriptionAttribute)));

    /// post-process fielddef-level attributes after build: arm descriptions,
    /// field descriptions, prismPath pattern.
    /// These are attributes on the DU type / its case field properties.
    internal static void stampDuFieldAttributes(global::System.Type duType, JsonArray arms)
    {
        // Cases and arms are matched by position, so the builder's arms must come in the order of
        // these cases.
        var cases = McpDuConverter.cachedCases.Invoke(duType);
        // Set of (case wire name, field wire name) pairs from DuPrismPathField attributes declared
        // on the union type itself, as an alternative to PrismPathUri on the field property.
        var prismPathFields =
            SetModule.OfArray(ArrayModule.Choose(
                FuncConvert.FromFunc<object, FSharpOption<Tuple<string, string>>>(a =>
                    a is McpData.DuPrismPathFieldAttribute attr
                        ? FSharpOption<Tuple<string, string>>.Some(Tuple.Create(attr.caseWireName, attr.fieldWireName))
                        : null),
                duType.GetCustomAttributes(typeof(McpData.DuPrismPathFieldAttribute), false)));

        // Runs to the shorter of the two lengths, so extra arms or extra cases are left unstamped.
        for (var i = 0; i <= Math.Min(cases.Length - 1, arms.Count - 1); i++)
        {
            // Converted through McpDuConverter.camelCase so it compares with the caseWireName
            // stored in the attribute pairs.
            var caseWireName = McpDuConverter.camelCase(cases[i].Name);
            if (arms[i] is JsonObject arm)
            {
                // A description the builder already wrote is kept; the case attribute only fills a
                // gap.
                if (getProp(arm, "description") is null)
                {
                    if (tryDescriptionFromCase(cases[i]) is FSharpOption<string> d)
                        arm["description"] = JsonValue.Create(d.Value);
                }
                // Arms without a properties object get no field stamping.
                if (getProp(arm, "properties") is JsonObject props)
                {
                    foreach (var fp in cases[i].GetFields())
                    {
                        // Field schemas are looked up by the wire name from
                        // McpDuConverter.fieldWireName; a field missing from properties is
                        // skipped.
                        var fld = McpDuConverter.fieldWireName(fp);
                        if (getProp(props, fld) is JsonObject fieldDef)
                        {
                            // Either source is enough: the attribute on the field property or a
                            // matching pair on the union type.
                            var needPrismPath = fp.GetCustomAttribute<McpData.PrismPathUriAttribute>() is not null
                                                || prismPathFields.Contains(Tuple.Create(caseWireName, fld));
                            if (needPrismPath)
                            {
                                // An existing pattern is never overwritten.
                                if (getProp(fieldDef, "pattern") is null)
                                    fieldDef["pattern"] =
                                        JsonValue.Create("^prism:[A-Za-z][A-Za-z0-9]*/[^/\\s]+(?:/[A-Za-z][A-Za-z0-9]*/[^/\\s]+)*$");
                            }
                            // Field description from the property's DescriptionAttribute, again
                            // only where none is present.
                            if (getProp(fieldDef, "description") is null
                                && tryDescription(fp) is FSharpOption<string> fd)
                                fieldDef["description"] = JsonValue.Create(fd.Value);
                        }
                    }
                }
            }
        }
    }

    /// Follow a JSON Pointer (RFC 6901) into a schema tree and return the referenced
    /// node.  Only local, `#`-rooted fragments need handling.
    /// The returned node is the *live* node in the tree.
    /// An unresolvable pointer fails loud rather than manufacturing an empty schema.
    internal static JsonNode resolveJsonPointer(JsonNode root, string pointer)
    {
        // The first character, expected to be '#', is dropped and then any leading slashes, so "#"
        // and "#/" both return root itself.
        var path = pointer[1..].TrimStart('/');
        if (string.Equals(path, ""))
            return root;
        return WalkJsonPointer(root, pointer, path);
    }

    internal static JsonNode WalkJsonPointer(JsonNode root, string pointer, string path)
    {
        // Segments are unescaped with ~1 before ~0, so "a~1b" becomes "a/b" and "~01" becomes "~1"
        // rather than "/"; "#/$defs/Foo" walks $defs, then Foo.
        var segments = Array.ConvertAll(path.Split('/'), s => s.Replace("~1", "/").Replace("~0", "~"));
        JsonNode? current = root;
        foreach (var segment in segments)
        {
            switch (current)
            {
                case JsonObject obj:
                    // A property holding JSON null counts as missing.
                    if (obj.TryGetPropertyValue(segment, out var child) && child is not null)
                    {
                        current = child;
                        break;
                    }
                    throw new Exception($"Cannot resolve reference '{pointer}': missing property '{segment}'.");
                case JsonArray arr:
                    // The segment must parse as a non-negative index below the count; "-", or "3"
                    // on a two-element array, throws.
                    if (int.TryParse(segment, out var index) && index >= 0 && index < arr.Count)
                    {
                        current = arr[index];
                        break;
                    }
                    throw new Exception($"Cannot resolve reference '{pointer}': invalid array index '{segment}'.");
                default:
                    // A pointer that goes on past a scalar value throws instead of returning a
                    // guess.
                    throw new Exception($"Cannot resolve reference '{pointer}': '{segment}' is not an object/array.");
            }
        }
        // Returns the live node, so later edits to it change the tree it came from.
        return current!;
    }

    /// Resolve the schema for a type `t`.  A DU with a registered schema builder
    /// becomes `{type:"object", oneOf:[arms]}`; a recursive use of a DU becomes a
    /// `$ref` and its body is promoted to `$defs`.  Everything else is exported by
    /// System.Text.Json and run through the transform.
    internal static JsonNode resolveSchemaForType(global::System.Type t)
    {
        // Options and Nullable are looked through, so `Shape option` uses the same builder and
        // $defs entry as Shape.
        var u = unwrapNullable(t);
        if (Vallavan.Services.ModelContextProtocol.Data.McpDuSchema.tryGetSchemaBuilder(u) is FSharpOption<FSharpFunc<FSharpFunc<global::System.Type, JsonNode>, JsonArray>> builder)
        {
            // Add fails only when u is already being built further up this thread's call stack,
            // i.e. a recursive use.
            if (!inFlightDus.Value.Add(u))
            {
                // The name is recorded so that the outer build, when it finishes, stores its body
                // in builtDefs.
                neededDefs.Value.Add(u.Name);
                return refNode(u);
            }
            JsonObject full;
            try
            {
                // The builder gets this method as its callback for field types, so nested types
                // recurse back here. For a union Tree with a case holding Tree list: the outer
                // call adds Tree, the inner call for Tree fails Add, records Tree and returns
                // {"$ref":"#/$defs/Tree"}; the outer call then stores its full body under Tree and
                // also returns the $ref.
                var arms = builder.Value.Invoke(FuncConvert.FromFunc<global::System.Type, JsonNode>(resolveSchemaForType));
                stampDuFieldAttributes(u, arms);
                full = new JsonObject { ["type"] = JsonValue.Create("object"), ["oneOf"] = arms };
            }
            finally
            {
                // Removal in finally keeps a failed build from leaving u marked as in flight on
                // this thread.
                inFlightDus.Value.Remove(u);
            }
            var nm = u.Name;
            if (neededDefs.Value.Contains(nm))
            {
                // The first body stored for a name is kept.
                if (!builtDefs.Value.ContainsKey(nm))
                    builtDefs.Value[nm] = full;
                return refNode(u);
            }
            // A union that was never referenced recursively is returned inline.
            return full;
        }
        JsonNode node;
        try
        {
            // Any exporter failure is turned into the empty schema {}.
            node = JsonSchemaExporter.GetJsonSchemaAsNode(JsonSerializerOptions.Default, u, null);
        }
        catch (global::System.Exception)
        {
            node = new JsonObject();
        }
        // The exporter can return a non-container node such as a boolean schema; only for a
        // string-serialized enum is it replaced with an empty object before transformNode runs.
        if (node is not (JsonObject or JsonArray))
        {
            // u is already unwrapped once, so this peels a second layer: FSharpOption<Nullable<E>>
            // gives Nullable<E>, then E.
            var inner = unwrapNullable(u);
            if (inner.IsEnum && hasStringEnumConverter(inner))
                node = new JsonObject();
        }
        // The unwrapped type, not t, is passed on.
        transformNode(FSharpValueOption<global::System.Type>.NewValueSome(u), node);
        // Refs are inlined against the exported node itself as root.
        return inlineLocalRefs(node, SetModule.Empty<string>(), node);
    }

    // -------------------------------------------------------------------
    // Generic entry: try parametric decomposition for types we know how to build.
    // -------------------------------------------------------------------

    /// If t is a shape the schema-builder handles directly, produce its oneOf arms.
    internal static FSharpValueOption<FSharpFunc<Unit, JsonArray>> tryDuOneOf(global::System.Type t)
    {
        // Same unwrapping and builder lookup as resolveSchemaForType, but nothing is built yet;
        // the returned function builds only when invoked.
        var u = unwrapNullable(t);
        if (Vallavan.Services.ModelContextProtocol.Data.McpDuSchema.tryGetSchemaBuilder(u) is FSharpOption<FSharpFunc<FSharpFunc<global::System.Type, JsonNode>, JsonArray>> builder)
        {
            var arms = builder.Value;
            // Wrapping in DuOneOfBuilder makes the top-level union count as in flight during its
            // own build.
            return FSharpValueOption<FSharpFunc<Unit, JsonArray>>.NewValueSome(new DuOneOfBuilder(u, arms));
        }
        return FSharpValueOption<FSharpFunc<Unit, JsonArray>>.ValueNone;
    }

    /// Transform a schema without CLR type knowledge.
    public static JsonElement transform(JsonElement schema)
    {
        // Anything but an object schema, such as true, is returned unchanged.
        if (schema.ValueKind != JsonValueKind.Object) return schema;

        // The def scope is opened before anything can add to neededDefs or builtDefs; attachDefs
        // at the end reads what was collected.
        beginDefScope();
        // A mutable copy is needed because JsonElement is read-only.
        var node = JsonNode.Parse(schema.GetRawText()) as JsonNode;
        // Local refs are inlined before the rewrite, with the parsed node as its own root.
        node = inlineLocalRefs(node, SetModule.Empty<string>(), node);
        transformNode(FSharpValueOption<global::System.Type>.ValueNone, node);
        attachDefs(node);
        return JsonSerializer.SerializeToElement(node);
    }

    public static JsonElement transformWithType(global::System.Type clrType, JsonElement schema)
    {
        beginDefScope();
        // For a union with a registered builder the incoming schema is ignored entirely, even when
        // it is not an object.
        var result = tryDuOneOf(clrType);
        if (result.IsSome)
        {
            var build = result.Item;
            // F# represents the unit value as null, so null! is the unit argument.
            var node = new JsonObject { ["type"] = JsonValue.Create("object"), ["oneOf"] = build.Invoke(null!) };
            attachDefs(node);
            return JsonSerializer.SerializeToElement<JsonNode>(node);
        }
        // The non-object shortcut applies only to types without a builder.
        if (schema.ValueKind != JsonValueKind.Object) return schema;

        var raw = schema.GetRawText();
        var node2 = JsonNode.Parse(raw) as JsonNode;
        node2 = inlineLocalRefs(node2, SetModule.Empty<string>(), node2);
        transformNode(FSharpValueOption<global::System.Type>.NewValueSome(clrType), node2);
        attachDefs(node2);
        return JsonSerializer.SerializeToElement(node2);
    }

    /// Same as transformWithType, but wraps the result in `{type:"object", properties:{result:X}, required:[result], additionalProperties:false}`
    /// because the server actually returns `{ "result": <body> }`.
    public static JsonElement transformOutputWithType(global::System.Type clrType, JsonElement schema)
    {
        // inner has already been through beginDefScope and attachDefs, so any $defs sit at its
        // root.
        var inner = transformWithType(clrType, schema);
        // A non-object result such as a boolean schema becomes {}.
        JsonNode body = inner.ValueKind == JsonValueKind.Object
            ? (JsonNode.Parse(inner.GetRawText()) as JsonNode)!
            : new JsonObject();
        body = inlineLocalRefs(body, SetModule.Empty<string>(), body);
        var wrapped = new JsonObject { ["type"] = JsonValue.Create("object") };
        // Definitions are hoisted to the wrapper's root because "#/$defs/X" pointers are resolved
        // from the document root; left inside body they would sit under properties.result instead.
        if (body is JsonObject bodyObj && getProp(bodyObj, "$defs") is JsonNode defs)
        {
            bodyObj.Remove("$defs");
            // The clone gives the wrapper its own copy of the detached definitions.
            wrapped["$defs"] = defs.DeepClone();
        }
        var props = new JsonObject();
        // Resulting shape:
        // {"type":"object","$defs":{...},"properties":{"result":{...}},"required":["result"],"additionalProperties":false},
        // with $defs present only when body had them.
        props["result"] = body;
        wrapped["properties"] = props;
        var req = new JsonArray();
        req.Add(JsonValue.Create("result"));
        wrapped["required"] = req;
        wrapped["additionalProperties"] = JsonValue.Create(false);
        return JsonSerializer.SerializeToElement<JsonNode>(wrapped);
    }

    public static JsonElement transformInputWithType(global::System.Type clrType, JsonElement schema)
    {
        // Non-object schemas pass through without opening a def scope.
        if (schema.ValueKind != JsonValueKind.Object) return schema;

        beginDefScope();
        var node = JsonNode.Parse(schema.GetRawText()) as JsonNode;
        node = inlineLocalRefs(node, SetModule.Empty<string>(), node);
        if (node is JsonObject nOut)
        {
            // A single property holds the arguments object: transform it in place,
            // drop a null default and close the outer object.
            if (getProp(nOut, "properties") is JsonObject ex && ex.Count == 1)
            {
                // Head is the only entry, since the count was checked to be one.
                var single = Microsoft.FSharp.Collections.SeqModule.Head(ex);
                // A non-object property schema, e.g. true, is replaced by {} so transformNode
                // works on an object.
                if (single.Value is not JsonObject) ex[single.Key] = new JsonObject();
                // The CLR type describes this inner arguments object, not the outer wrapper.
                transformNode(FSharpValueOption<global::System.Type>.NewValueSome(clrType), ex[single.Key]);
                if (ex[single.Key] is JsonObject exObj)
                {
                    stripNullFromType(exObj);
                    // getProp returns null both for a missing key and for "default": null;
                    // ContainsKey singles out the explicit null, which is removed.
                    if (getProp(exObj, "default") is null && exObj.ContainsKey("default"))
                        exObj.Remove("default");
                }
                // An explicit additionalProperties value is kept; a missing or null one becomes
                // false.
                if (getProp(nOut, "additionalProperties") is null)
                    nOut["additionalProperties"] = JsonValue.Create(false);
                // An optional arguments object (an F# option) may be left out of the call.
                if (isOption(clrType) || isVOption(clrType))
                    nOut.Remove("required");
            }
            else transformNode(FSharpValueOption<global::System.Type>.NewValueSome(clrType), node);
        }
        // Runs in every object case, including the fallback that transforms the whole node.
        attachDefs(node);
        return JsonSerializer.SerializeToElement(node);
    }

    /// Input schema for a tool without typed arguments: a schema that has properties
    /// goes through `transform`; otherwise a single optional, empty `request` object
    /// is advertised.
    public static JsonElement transformInputNoArgs(JsonElement schema)
    {
        // Example: {"type":"object","properties":{"x":{}}} goes through transform, while
        // {"type":"object"} or {"properties":{}} gets the stub.
        if (schema.ValueKind == JsonValueKind.Object &&
            schema.TryGetProperty("properties", out var props) &&
            props.ValueKind == JsonValueKind.Object &&
            !Microsoft.FSharp.Collections.SeqModule.IsEmpty(props.EnumerateObject()))
            return transform(schema);

        // The stub declares no properties and, with additionalProperties false below, accepts only
        // an empty object.
        var stub = new JsonObject
        {
            ["type"] = JsonValue.Create("object"),
            ["properties"] = new JsonObject(),
            ["description"] = JsonValue.Create("This tool takes no parameters. Omit it, or pass an empty object ({}).")
        };
        stub["additionalProperties"] = JsonValue.Create(false);
        // request is left out of required, so a call may omit it.
        var properties = new JsonObject { ["request"] = stub };
        var obj = new JsonObject
        {
            ["type"] = JsonValue.Create("object"),
            ["properties"] = properties
        };
        // The outer object accepts no arguments besides request.
        obj["additionalProperties"] = JsonValue.Create(false);
        return JsonSerializer.SerializeToElement<JsonNode>(obj);
    }

    // -------------------------------------------------------------------
    // Record metadata factories and predicates
    // -------------------------------------------------------------------

    /// An F# record, a C# record (it has the compiler's clone method) or a class in the compiled shape of an
    /// F# record (structural equality).
    internal static bool isRecordType(global::System.Type t) =>
        FSharpType.IsRecord(t, FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic))
        || t.GetMethod("<Clone>$", BindingFlags.Public | BindingFlags.Instance) != null
        || (t.IsClass && typeof(System.Collections.IStructuralEquatable).IsAssignableFrom(t) && !t.IsArray && !t.IsGenericType);

    /// The fields of a record: an F# record's in declaration order, any other record's public instance properties.
    internal static PropertyInfo[] recordFields(global::System.Type t) =>
        FSharpType.IsRecord(t, FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic))
            ? FSharpType.GetRecordFields(t, FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic))
            : t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && p.Name != "EqualityContract").ToArray();

    /// Record type → (json-wire name → field type); empty for non-records.
    internal static class RecordFieldTypeMapFactory
    {
        /// <summary>
        /// Non-records give an empty map, so OptionalPropertyPredicate then judges every property
        /// by its schema.
        /// </summary>
        internal static FSharpMap<string, global::System.Type> Invoke(global::System.Type t)
        {
            var flags = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);
            if (!isRecordType(t)) return MapModule.Empty<string, global::System.Type>();
            // The key is the JsonPropertyName value when present, else the CLR name, so a property
            // Path tagged "path" maps "path" to its type; Map.ofArray lets a later duplicate key
            // replace an earlier one.
            return MapModule.OfArray(Array.ConvertAll(
                recordFields(t),
                p => Tuple.Create(p.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? p.Name, p.PropertyType)));
        }
    }

    /// Record type → (json-wire name → PropertyInfo); empty for non-records.
    internal static class RecordPropertyInfoMapFactory
    {
        /// <summary>
        /// Same key scheme as RecordFieldTypeMapFactory, so the two maps line up key for key.
        /// </summary>
        internal static FSharpMap<string, PropertyInfo> Invoke(global::System.Type t)
        {
            var flags = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);
            if (!isRecordType(t)) return MapModule.Empty<string, PropertyInfo>();
            return MapModule.OfArray(Array.ConvertAll(
                recordFields(t),
                p => Tuple.Create(p.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? p.Name, p)));
        }
    }

    /// Record type → json-wire names of the fields carrying [<PrismPathUri>].
    internal static class PrismPathPropsFactory
    {
        internal static FSharpSet<string> Invoke(global::System.Type t)
        {
            var flags = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);
            // Only F# records qualify here, a narrower test than the isRecordType used by the two
            // maps above; other records get an empty set.
            if (!FSharpType.IsRecord(t, flags)) return SetModule.Empty<string>();
            return SetModule.OfArray(ArrayModule.Choose(
                FuncConvert.FromFunc<PropertyInfo, FSharpOption<string>>(p =>
                    p.GetCustomAttribute<McpData.PrismPathUriAttribute>() is null
                        ? null
                        : FSharpOption<string>.Some(p.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? p.Name)),
                FSharpType.GetRecordFields(t, flags)));
        }
    }

    /// Record type → (json-wire name → N) for fields carrying [<McpData.MinItems(N)>].
    internal static class MinItemsMapFactory
    {
        /// <summary>
        /// Same key scheme; Choose drops fields without MinItems, so absence from the map means no
        /// minimum.
        /// </summary>
        internal static FSharpMap<string, int> Invoke(global::System.Type t)
        {
            var flags = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);
            if (!FSharpType.IsRecord(t, flags)) return MapModule.Empty<string, int>();
            return MapModule.OfArray(ArrayModule.Choose(
                FuncConvert.FromFunc<PropertyInfo, FSharpOption<Tuple<string, int>>>(p =>
                {
                    var attr = p.GetCustomAttribute<McpData.MinItemsAttribute>();
                    if (attr is null) return null;
                    var name = p.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? p.Name;
                    return FSharpOption<Tuple<string, int>>.Some(Tuple.Create(name, attr.count));
                }),
                FSharpType.GetRecordFields(t, flags)));
        }
    }

    /// Record type → (json-wire name → excluded enum wire names) for fields carrying
    /// [<McpData.ExcludedEnumValues(...)>].
    internal static class ExcludedEnumValuesMapFactory
    {
        /// <summary>
        /// excludedKindWireNames throws for a field that is not a list of McpSymbolKind, so one
        /// misplaced attribute makes the whole map fail for that record.
        /// </summary>
        internal static FSharpMap<string, FSharpSet<string>> Invoke(global::System.Type t)
        {
            var flags = FSharpOption<BindingFlags>.Some(BindingFlags.Public | BindingFlags.NonPublic);
            if (!FSharpType.IsRecord(t, flags)) return MapModule.Empty<string, FSharpSet<string>>();
            return MapModule.OfArray(ArrayModule.Choose(
                FuncConvert.FromFunc<PropertyInfo, FSharpOption<Tuple<string, FSharpSet<string>>>>(p =>
                {
                    var attr = p.GetCustomAttribute<McpData.ExcludedEnumValuesAttribute>();
                    if (attr is null) return null;
                    var name = p.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? p.Name;
                    return FSharpOption<Tuple<string, FSharpSet<string>>>.Some(
                        Tuple.Create(name, excludedKindWireNames(t, p, attr.values)));
                }),
                FSharpType.GetRecordFields(t, flags)));
        }
    }

    /// Builds the oneOf arms of a DU while marking it as in flight.
    internal sealed class DuOneOfBuilder : FSharpFunc<Unit, JsonArray>
    {
        private readonly global::System.Type ClrType;
        private readonly FSharpFunc<FSharpFunc<global::System.Type, JsonNode>, JsonArray> build;

        internal DuOneOfBuilder(global::System.Type clrType, FSharpFunc<FSharpFunc<global::System.Type, JsonNode>, JsonArray> build)
        {
            ClrType = clrType;
            this.build = build;
        }

        public override JsonArray Invoke(Unit unitVar)
        {
            // The result of Add is ignored; marking the type makes a recursive use inside its own
            // fields come back from resolveSchemaForType as a $ref.
            inFlightDus.Value.Add(ClrType);
            try
            {
                // Same callback as in resolveSchemaForType, so nested types take the same path.
                var arms = build.Invoke(FuncConvert.FromFunc<global::System.Type, JsonNode>(resolveSchemaForType));
                stampDuFieldAttributes(ClrType, arms);
                // The arms are returned for inline use under the root's oneOf, so builtDefs gets a
                // deep clone: a JsonNode can have only one parent, and the same arms cannot sit
                // both there and under $defs.
                if (neededDefs.Value.Contains(ClrType.Name) && !builtDefs.Value.ContainsKey(ClrType.Name))
                    builtDefs.Value[ClrType.Name] = new JsonObject { ["type"] = JsonValue.Create("object"), ["oneOf"] = arms.DeepClone() };
                return arms;
            }
            finally
            {
                // Removal in finally clears the mark even when the build throws.
                inFlightDus.Value.Remove(ClrType);
            }
        }
    }

    /// Is the named property optional?  For records: an option/voption field, a
    /// schema admitting null where the field is unknown, or a property that
    /// JsonIgnore may omit.  Otherwise decided by the schema.
    internal sealed class OptionalPropertyPredicate : FSharpFunc<string, bool>
    {
        private readonly FSharpValueOption<global::System.Type> clrType;
        private readonly JsonObject props;
        private readonly FSharpMap<string, global::System.Type> recordFieldMap;
        private readonly FSharpMap<string, PropertyInfo> recordPropMap;

        internal OptionalPropertyPredicate(
            FSharpValueOption<global::System.Type> clrType,
            JsonObject props,
            FSharpMap<string, global::System.Type> recordFieldMap,
            FSharpMap<string, PropertyInfo> recordPropMap)
        {
            this.clrType = clrType;
            this.props = props;
            this.recordFieldMap = recordFieldMap;
            this.recordPropMap = recordPropMap;
        }

        /// <summary>
        /// Example: a record field `name: string option` is optional, while `count: int` is
        /// required even if its schema lists "null", because a known field type overrides the
        /// schema.
        /// </summary>
        public override bool Invoke(string name)
        {
            // unwrapNullable lets an option of a record take the record path too.
            if (clrType.IsSome && isRecordType(unwrapNullable(clrType.Item)))
            {
                var fieldType = MapModule.TryFind(name, recordFieldMap);
                // Names absent from the field map, such as properties the schema has but the
                // record lacks, are judged by the schema.
                var optional = fieldType is not null
                    ? isOption(fieldType.Value) || isVOption(fieldType.Value)
                    : isOptionalBySchema(props[name]);
                var propInfo = MapModule.TryFind(name, recordPropMap);
                // A property that isOmittableByJsonIgnore accepts is optional whatever its type.
                var omittable = propInfo is not null && isOmittableByJsonIgnore(propInfo.Value);
                return optional || omittable;
            }
            // For non-record or untyped schemas the schema alone decides.
            return isOptionalBySchema(props[name]);
        }
    }

    /// A name is required unless it is among the optional names.
    internal sealed class RequiredNamePredicate : FSharpFunc<string, bool>
    {
        private readonly FSharpSet<string> optionalNames;

        internal RequiredNamePredicate(FSharpSet<string> optionalNames)
        {
            this.optionalNames = optionalNames;
        }

        /// <summary>
        /// With optional names {"a"}, "b" is required and "a" is not.
        /// </summary>
        public override bool Invoke(string n) => !optionalNames.Contains(n);
    }

    /// True for a JSON string value.
    internal sealed class StringValuePredicate : FSharpFunc<JsonNode, bool>
    {
        /// <summary>
        /// Stateless, so one shared instance serves all callers.
        /// </summary>
        internal static readonly StringValuePredicate Instance = new StringValuePredicate();

        /// <summary>
        /// A number, boolean or null JsonValue gives false, as do objects and arrays.
        /// </summary>
        public override bool Invoke(JsonNode v) =>
            v is JsonValue value && value.GetValueKind() == JsonValueKind.String;
    }
}
