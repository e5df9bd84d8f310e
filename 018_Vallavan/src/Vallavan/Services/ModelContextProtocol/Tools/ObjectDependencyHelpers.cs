using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Syntax;

namespace Vallavan.Services.ModelContextProtocol.Tools;

using static ObjectDependencyMcpData;

#pragma warning disable IDE1006

internal static partial class ObjectDependencyHelpers
{
    // ---------------------------------------------------------------------
    // Wire <-> Index DU conversion. Backed by .Tag for O(1) dispatch.
    // ---------------------------------------------------------------------

    /// <summary>
    /// The name shown for an object: its indexed name, else the name a name reference carries, else "".
    /// </summary>
    internal static string displayName(WorkspaceSymbolIndex symbols, ObjectReference oref)
    {
        var node = symbols.Lookup(oref);
        if (node != null && !string.IsNullOrEmpty(node.Value.Name))
            return node.Value.Name;
        return oref.Reference is Reference.NameReference nameRef ? nameRef.Item.ToAlString(null) : "";
    }

    internal static McpObjectDependencyKind toWireKind (ObjectDependencyType t)
    {
        // The index kind is an enum; the mapping is the one the dependency-path tool uses, so both
        // tools name a kind alike. Unlisted kinds are reported as ObjectReferenceProperty.
        return DependencyPathHelpers.toWireKind(t);
    }

    /// <summary>
    /// The reverse direction is strict: an undefined enum value, such as a cast integer, throws
    /// MatchFailureException instead of falling back.
    /// </summary>
    internal static ObjectDependencyType ofWireKind (McpObjectDependencyKind k)
    {
        switch (k)
        {
            case McpObjectDependencyKind.ObjectReferenceProperty:
                return ObjectDependencyType.ObjectReferenceProperty;
            case McpObjectDependencyKind.SourceTableProperty:
                return ObjectDependencyType.SourceTableProperty;
            case McpObjectDependencyKind.ReportDataItem:
                return ObjectDependencyType.ReportDataItem;
            case McpObjectDependencyKind.QueryDataItem:
                return ObjectDependencyType.QueryDataItem;
            case McpObjectDependencyKind.XmlPortTableElement:
                return ObjectDependencyType.XmlPortTableElement;
            case McpObjectDependencyKind.PagePart:
                return ObjectDependencyType.PagePart;
            case McpObjectDependencyKind.TableRelationProperty:
                return ObjectDependencyType.TableRelationProperty;
            case McpObjectDependencyKind.PermissionProperty:
                return ObjectDependencyType.PermissionProperty;
            case McpObjectDependencyKind.CalcFormulaProperty:
                return ObjectDependencyType.CalcFormulaProperty;
            case McpObjectDependencyKind.Variable:
                return ObjectDependencyType.Variable;
            case McpObjectDependencyKind.Parameter:
                return ObjectDependencyType.Parameter;
            case McpObjectDependencyKind.CodeObjectName:
                return ObjectDependencyType.CodeObjectName;
            case McpObjectDependencyKind.CodeObjectId:
                return ObjectDependencyType.CodeObjectId;
            // The wire kind carries no trigger, so any subscription comes back as the general kind.
            case McpObjectDependencyKind.EventSubscription:
                return ObjectDependencyType.EventSubscription;
            default:
                throw new MatchFailureException(
                    "C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\ModelContextProtocol\\Tools\\FindObjectDependenciesTool.fs",
                    174,
                    14);
        }
    }

    /// <summary>
    /// Build the wire dependency node for a referenced object. The canonical path is only
    /// set when the display name is non-empty and a path can be formed from it.
    /// </summary>
    internal static Dependency toDependencyNode (
        WorkspaceSymbolIndex symbols,
        ObjectReference oref,
        FSharpSet<ObjectDependencyType> types)
    {
        string displayName = ObjectDependencyHelpers.displayName(symbols, oref);
        ObjectType objType = PrismToolServiceHelper.objectTypeOfRef(oref);

        // Empty or null names skip path building entirely, so the object is still listed but
        // without a canonical path.
        FSharpOption<PrismPath> canonicalPath =
            string.IsNullOrEmpty(displayName) ? null : TryCanonicalPath(objType, displayName);

        // The node name is the display name as resolved, even when it is empty.
        McpData.McpObjectKind kind = McpData.McpObjectKindModule.toData(objType);
        string name = displayName;
        FSharpOption<int> id = PrismToolServiceHelper.tryObjectId(oref);
        // The wire form prefixes the path text with "prism:"; an absent path stays None rather
        // than becoming an empty string.
        FSharpOption<string> canonicalPathStr =
            canonicalPath == null
                ? null
                : FSharpOption<string>.Some("prism:" + canonicalPath.Value.ToString());

        // Kinds come out in the set's sorted order, so the wire list holds no duplicates and has a
        // stable order.
        FSharpList<ObjectDependencyType> typeList = SetModule.ToList<ObjectDependencyType>(types);
        FSharpList<McpObjectDependencyKind> wireKinds = ListModule.Map(WireKindFunction.Instance, typeList);

        return new Dependency(kind, name, id, canonicalPathStr, wireKinds);
    }

    /// <summary>
    /// The object's step kind comes from its C/AL object type.
    /// </summary>
    private static FSharpOption<PrismPath> TryCanonicalPath (ObjectType objType, string name)
    {
        // Any exception from path construction is swallowed and turned into None, so a malformed
        // name never fails the whole dependency listing.
        try
        {
            return FSharpOption<PrismPath>.Some(
                PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(objType), name));
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// A single shared instance wraps toWireKind as an F# function value so ListModule.Map can use
    /// it without allocating per call.
    /// </summary>
    [System.Serializable]
    internal sealed class WireKindFunction : FSharpFunc<ObjectDependencyType, McpObjectDependencyKind>
    {
        internal static readonly WireKindFunction Instance = new WireKindFunction();

        internal WireKindFunction ()
        {
        }

        public override McpObjectDependencyKind Invoke (ObjectDependencyType t)
        {
            return ObjectDependencyHelpers.toWireKind(t);
        }
    }
}
