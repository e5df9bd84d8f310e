using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Index;

public sealed partial class WorkspaceSymbolIndex
{
    /// <summary>
    /// The node of the one object the reference names; throws when none or several do.
    /// </summary>
    public ObjectSymbolIndexNode Symbol(QualifiedObjectReference objectRef) => Object(ContextFreeObjectSymbol(objectRef));

    /// <summary>
    /// How the workspace gets the object: parsed from its compilation unit, or read from package metadata.
    /// </summary>
    public Vallavan.Workspace.ObjectLookupAction ObjectLookupAction(QualifiedObjectReference objectRef) =>
        ObjectLookupActionExtensions.ResolveObjectLookupAction(this, objectRef);

    public Vallavan.Workspace.ObjectLookupAction CreateObjectLookupAction(QualifiedObjectReference objectRef) =>
        ObjectLookupActionExtensions.ResolveObjectLookupAction(this, objectRef);

    /// <summary>
    /// The node when the reference names exactly one object; None when it names none or several.
    /// </summary>
    public FSharpOption<ObjectSymbolIndexNode> TryExactlyOneObjectNode(QualifiableObjectReference objectRef)
    {
        FSharpValueOption<int> symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome ? FSharpOption<ObjectSymbolIndexNode>.Some(Object(symbol.Item)) : null;
    }

    /// <summary>
    /// The modules extending the one object the reference names; empty when it names none or several.
    /// </summary>
    public Microsoft.FSharp.Collections.FSharpSet<System.Guid> FindObjectExtensionModules(QualifiableObjectReference objectRef)
    {
        FSharpValueOption<int> symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome ? FindObjectExtensionModules(symbol.Item) : Microsoft.FSharp.Collections.SetModule.Empty<System.Guid>();
    }
}
