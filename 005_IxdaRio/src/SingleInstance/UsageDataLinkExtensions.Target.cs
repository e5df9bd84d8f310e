using System.Globalization;
using IxdaRio.Reporting;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace SingleInstance;

internal static partial class UsageDataLinkExtensions
{
    /// <summary>
    /// The case name of a declaration reference, after any external wrapper is taken off.
    /// </summary>
    private static string DeclRefTypeName(DeclarationReference declRef) => declRef.Localize.GetType().Name;

    /// <summary>
    /// The event part of a declaration: the publisher of an event, the trigger of a trigger.
    /// </summary>
    private static string EventName(DeclarationReference declRef) => declRef.Localize switch
    {
        DeclarationReference.EventDeclarationReference e => e.Item2.Name,
        DeclarationReference.TriggerDeclarationReference t => t.Item1.ToString(),
        _ => null
    };

    /// <summary>
    /// Fills the target-site fields of a usage record from the declaration the usages point at.
    /// </summary>
    internal static void SetTargetFromDeclarationReference(UsageData @this, DeclarationReference declRef)
    {
        @this.TargetDeclRefType = DeclRefTypeName(declRef);
        @this.TargetEvent = EventName(declRef);
        @this.TargetDeclRefTypeReason = declRef.Localize is DeclarationReference.UnresolvableReference ? "Unresolvable" : null;
        FSharpValueOption<Identifier> id = declRef.TryIdentifier;
        @this.TargetId = id.IsValueSome ? id.Item.Name : null;
        @this.TargetIdKey = id.IsValueSome ? id.Item.Position.StartIndex : null;
    }

    /// <summary>
    /// Fills the target fields of a name-resolution row: the object of an external reference
    /// (module, type, name), the declaration kind and identifier, and the reason when the name
    /// could not be resolved.
    /// </summary>
    internal static void ApplyTarget(WorkspaceSymbolIndex symbols, NameResolutionData row, DeclarationReference declRef)
    {
        if (declRef is DeclarationReference.ExternalReference external)
        {
            QualifiedObjectReference target = external.Item1;
            row.TargetModuleValue = target.Module.ToString();
            row.TargetObjectTypeValue = Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(target.Object);
            FSharpValueOption<string> name = ReferenceExtensions.__n75a1764ce15a993845c6235f(target.Object.Reference);
            FSharpValueOption<int> number = ReferenceExtensions.Id(target.Object.Reference);
            row.TargetObjectNameValue = name.IsSome ? name.Value : number.IsSome ? number.Value.ToString(CultureInfo.InvariantCulture) : null;
        }
        row.TargetDeclRefTypeValue = DeclRefTypeName(declRef);
        row.TargetEventValue = EventName(declRef);
        FSharpValueOption<Identifier> id = declRef.TryIdentifier;
        row.TargetIdValue = id.IsValueSome ? id.Item.Name : null;
        row.TargetIdKeyValue = id.IsValueSome ? id.Item.Position.StartIndex : null;
        if (declRef.Localize is DeclarationReference.UnresolvableReference unresolvable)
        {
            row.UnresolvedReasonNameValue = "Unresolvable";
            row.UnresolvedReasonMessageValue = "The name '" + unresolvable.Item1.Name + "' could not be resolved.";
        }
    }
}
