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

    /// <summary>Whether the reference names at least one object of the index.</summary>
    public bool ContainsObjectNode(QualifiableObjectReference objectRef) =>
        System.Linq.Enumerable.Any(objectSymbolsByQualifiableRef.GetValues(objectRef));

    /// <summary>Whether the reference names exactly one object of the index.</summary>
    public bool ContainsExactlyOneObjectNode(QualifiableObjectReference objectRef) => TryContextFreeObjectSymbol(objectRef).IsSome;

    /// <summary>The node of the one object the reference names; throws when none or several do.</summary>
    public ObjectSymbolIndexNode ExactlyOneObjectNode(QualifiableObjectReference objectRef)
    {
        FSharpValueOption<int> symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome ? Object(symbol.Item) : throw new System.InvalidOperationException($"Expected exactly one object for {objectRef}.");
    }

    public ObjectSymbolIndexNode ExactlyOneObjectNode(QualifiedObjectReference objectRef) => Symbol(objectRef);

    /// <summary>Whether the reference names one object of the index and that object parsed without errors.</summary>
    public bool IsParsedOk(QualifiedObjectReference objectRef)
    {
        FSharpValueOption<int> symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome && !Object(symbol.Item).ParseError;
    }

    /// <summary>The object as text in the given format (names as the index knows them).</summary>
    public string FormatObjectReference(QualifiableObjectReference objectRef, Vallavan.Syntax.ObjectReferenceFormat format) =>
        format.ToString(Formattable(objectRef, null));

    public string FormatObjectReference(QualifiedObjectReference objectRef, Vallavan.Syntax.ObjectReferenceFormat format) =>
        FormatObjectReference(new QualifiableObjectReference(FSharpValueOption<System.Guid>.NewValueSome(objectRef.Module), objectRef.Object), format);

    /// <summary>
    /// The modules extending the one object the reference names; empty when it names none or several.
    /// </summary>
    public Microsoft.FSharp.Collections.FSharpSet<System.Guid> FindObjectExtensionModules(QualifiableObjectReference objectRef)
    {
        FSharpValueOption<int> symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome ? FindObjectExtensionModules(symbol.Item) : Microsoft.FSharp.Collections.SetModule.Empty<System.Guid>();
    }
}
