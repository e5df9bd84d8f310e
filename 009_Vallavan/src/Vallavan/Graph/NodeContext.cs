/*
 * Records where a graph node sits, with every part optional: its module, owning object, own label
 * and name, and the nearest local key together with the id and label of the node that carries it.
 * FromForest fills a context by walking from a node up through its parents in a forest.
 * QualifiedObjectReference exists only when both module and object are known. TryObjectSymbol and
 * Link both build on it and return nothing when it is missing.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Support;
using ObjectReference = Vallavan.Syntax.ObjectReference;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;
using SemanticAnalysis = Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed partial class NodeContext
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<Guid> moduleGuid;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<ObjectReference> objectRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<NodeLabel> labelValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<int> localKeyValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> nameText;

    /// <summary>
    /// Id of the node that supplied localKeyValue, which may be an ancestor rather than the
    /// described node.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<long> localKeyIdValue;

    /// <summary>
    /// Label of that same key-carrying node, not of the node the context describes.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<NodeLabel> localKeyLabelValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Guid> ModuleId => moduleGuid;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<ObjectReference> ObjectReference => objectRef;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<NodeLabel> Label => labelValue;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<int> LocalKey => localKeyValue;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpValueOption<string> Name => nameText;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpValueOption<long> LocalKeyId => localKeyIdValue;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpValueOption<NodeLabel> LocalKeyLabel => localKeyLabelValue;

    /// <summary>
    /// Stores each value as given, without checking any field against another.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NodeContext))]
    public NodeContext(FSharpValueOption<Guid> moduleId, FSharpValueOption<ObjectReference> objectReference, FSharpValueOption<NodeLabel> label, FSharpValueOption<int> localKey, FSharpValueOption<string> name, FSharpValueOption<long> localKeyId, FSharpValueOption<NodeLabel> localKeyLabel)
    {
        moduleGuid = moduleId;
        objectRef = objectReference;
        labelValue = label;
        localKeyValue = localKey;
        nameText = name;
        localKeyIdValue = localKeyId;
        localKeyLabelValue = localKeyLabel;
    }

    /// <summary>
    /// The context of a node of a forest: module and object come from its nearest ancestors that
    /// carry them; the local key, its node id and label from the nearest node (itself first) that
    /// has one. A node missing from the forest gives an empty context.
    /// </summary>
    public static NodeContext FromForest(long nodeId, Vallavan.Basis.Forest<long, GraphNode> forest)
    {
        var moduleId = FSharpValueOption<Guid>.ValueNone;
        var objectReference = FSharpValueOption<ObjectReference>.ValueNone;
        var label = FSharpValueOption<NodeLabel>.ValueNone;
        var name = FSharpValueOption<string>.ValueNone;
        var localKey = FSharpValueOption<int>.ValueNone;
        var localKeyId = FSharpValueOption<long>.ValueNone;
        var localKeyLabel = FSharpValueOption<NodeLabel>.ValueNone;
        // current moves from the node to its parent on each pass. The walk stops at the first id
        // missing from Nodes or at a node with no parent.
        long current = nodeId;
        bool isSelf = true;
        while (forest.Nodes.TryGetValue(current, out var node))
        {
            // Label and name are read from the starting node only, never from ancestors.
            if (isSelf)
            {
                label = FSharpValueOption<NodeLabel>.NewValueSome(node.Label);
                // Syntax nodes take their name from _name, while every other node uses its
                // ObjectName, which may be empty.
                name = node is GraphNode.Syntax syntax ? syntax._name : node.ObjectName;
            }
            // Each IsValueNone guard lets the nearest node win, because once a value is found,
            // farther ancestors cannot replace it.
            if (localKey.IsValueNone && node.LocalKey.IsValueSome)
            {
                localKey = node.LocalKey;
                localKeyId = FSharpValueOption<long>.NewValueSome(node.Id);
                localKeyLabel = FSharpValueOption<NodeLabel>.NewValueSome(node.Label);
            }
            // Type and name must both come from the same node. A node with only one of them is
            // passed over, and the search goes on upward.
            if (objectReference.IsValueNone && node.ObjectType.IsValueSome && node.ObjectName.IsValueSome)
                objectReference = FSharpValueOption<ObjectReference>.NewValueSome(
                    new ObjectReference(node.ObjectType.Item, Vallavan.Syntax.Reference.NewNameReference(node.ObjectName.Item)));
            if (moduleId.IsValueNone && node.ModuleId.IsValueSome)
                moduleId = node.ModuleId;
            // The failing lookup ends the loop only after the topmost node's own values have been
            // read.
            if (!forest.Topology.Parents.TryGetValue(current, out current))
                break;
            isSelf = false;
        }
        return new NodeContext(moduleId, objectReference, label, localKey, name, localKeyId, localKeyLabel);
    }

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<NodeContext, string>, Unit, string, string, NodeContext>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NodeContext, string>>(format).Invoke(this);
    }

    public FSharpOption<QualifiedObjectReference> QualifiedObjectReference
    {
        get
        {
            // Module and object may come from different ancestors, since FromForest looks for each
            // one separately.
            if (moduleGuid.IsSome && objectRef.IsSome)
                return FSharpOption<QualifiedObjectReference>.Some(new QualifiedObjectReference(moduleGuid.Value, objectRef.Value));

            // null is how an empty F# option is represented.
            return null;
        }
    }

    /// <summary>
    /// Returns ValueNone without consulting the index when there is no qualified reference.
    /// Otherwise the index decides whether a symbol exists.
    /// </summary>
    public FSharpValueOption<int> TryObjectSymbol(WorkspaceSymbolIndex symbols)
    {
        var reference = QualifiedObjectReference;
        if (reference == null)
            return FSharpValueOption<int>.ValueNone;

        return symbols.TryContextFreeObjectSymbol(reference.Value);
    }

    public FSharpOption<SemanticAnalysis.Link> Link
    {
        get
        {
            var reference = QualifiedObjectReference;
            if (reference == null)
                return null;

            // With a local key, the link points to a code line and is tied to the object. Without
            // one, it is an external object link with no usage metadata.
            if (localKeyValue.IsSome)
            {
                var codeLineLink = SemanticAnalysis.Link.NewCodeLineLink(localKeyValue.Value);
                return FSharpOption<SemanticAnalysis.Link>.Some(codeLineLink.WithObject(reference.Value));
            }

            return FSharpOption<SemanticAnalysis.Link>.Some(SemanticAnalysis.Link.NewExternalObjectLink(reference.Value, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.ValueNone));
        }
    }
}
