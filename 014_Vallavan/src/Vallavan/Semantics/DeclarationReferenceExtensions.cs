using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics;

[AutoOpen]
public static partial class DeclarationReferenceExtensions
{
    /// <summary>
    /// Annotation names that mark a procedure as a published integration or business event.
    /// </summary>
    internal static class ONStrings
    {
        public const string INTEGRATION_EVENT = "IntegrationEvent";
        public const string BUSINESS_EVENT = "BusinessEvent";
    }

    /// <summary>
    /// Decides whether a referenced declaration is left out of the analysis; returns true for
    /// primitive types, tuples and page-related references.
    /// </summary>
    public static bool IsDeclarationExcluded(DeclarationReference a)
    {
        switch (a)
        {
            case DeclarationReference.DecimalTypeDeclarationReference _:
            case DeclarationReference.BinaryTypeDeclarationReference _:
            case DeclarationReference.IntegerTypeDeclarationReference _:
            case DeclarationReference.BooleanTypeDeclarationReference _:
            case DeclarationReference.TextTypeDeclarationReference _:
            case DeclarationReference.TupleDeclarationReference _:
            case DeclarationReference.PageTypeDeclarationReference _:
            case DeclarationReference.PageDeclarationReference _:
            case DeclarationReference.PageBasicDatasetDeclarationReference _:
            case DeclarationReference.PageLookupDatasetDeclarationReference _:
            case DeclarationReference.PageDocumentDatasetDeclarationReference _:
            case DeclarationReference.PageListPartDatasetDeclarationReference _:
            case DeclarationReference.PageArgumentDeclarationReference _:
            case DeclarationReference.PageLabelDeclarationReference _:
            case DeclarationReference.PageActionGroupDeclarationReference _:
            case DeclarationReference.PageActionBarDeclarationReference _:
            case DeclarationReference.PageActionDeclarationReference _:
            case DeclarationReference.PageTriggerDeclarationReference _:
            case DeclarationReference.PageActionGroupTypeDeclarationReference _:
            case DeclarationReference.PageActionBarTypeDeclarationReference _:
            case DeclarationReference.PageActionTypeDeclarationReference _:
            case DeclarationReference.PageActionGroupLikeTypeDeclarationReference _:
            case DeclarationReference.PageActionbarLikeTypeDeclarationReference _:
            case DeclarationReference.PageActionLikeTypeDeclarationReference _:
            case DeclarationReference.PageVariableTypeDeclarationReference _:
            case DeclarationReference.PageParameterTypeDeclarationReference _:
            case DeclarationReference.PageSourceFieldTypeDeclarationReference _:
                return true;
            case DeclarationReference.EventDeclarationReference _:
                // Event declarations have their own case and stay visible.
                return false;
            case DeclarationReference.ProcedureDeclarationReference _:
                // Every ordinary procedure is excluded.
                return true;
            case DeclarationReference.PageFieldDeclarationReference _:
            case DeclarationReference.PageActionSwitchDeclarationReference _:
                return true;
            case DeclarationReference.PageDeclarationReferenceForTable _:
                return true;
            case DeclarationReference.ExternalReference _:
            case DeclarationReference.GlobalEventCallDeclarationReference _:
            case DeclarationReference.GlobalDotnetAssemblyCallDeclarationReference _:
            case DeclarationReference.GlobalDotnetTypeDeclarationReference _:
            case DeclarationReference.GlobalDotnetPackageTypeDeclarationReference _:
                // These references are treated as not expected here; reaching one fails with the
                // formatted value rather than returning a result.
                return PrintfModule.PrintFormatToStringThenFail<bool, bool>(
                    new PrintfFormat<bool, Unit, string, bool, DeclarationReference>(
                        "Unexpected Discriminator: %A%P()",
                        new object[] { a },
                        new Type[] { typeof(DeclarationReference) }));
            // Any reference not listed above, such as a trigger, is excluded by default.
            default:
                return true;
        }
    }

#if OTHER_DECLREF_API // HasMatchingAnnotation reads annotations and a kind from a procedure reference of another version; nothing calls it
    /// <summary>
    /// True when the reference is an event-declaration procedure carrying an IntegrationEvent or
    /// BusinessEvent annotation; an empty annotation list gives false.
    /// </summary>
    public static bool HasMatchingAnnotation(DeclarationReference a)
    {
        // Only procedures whose kind is EventDeclaration are checked; any other reference,
        // including other procedure kinds, yields false without looking at annotations.
        if (a is DeclarationReference.ProcedureDeclarationReference procedure && procedure.item.Item2.IsEventDeclaration)
        {
            var annotations = procedure.item.Item1;
            return
                ListModule.Exists(
                    FuncConvert.FromFunc<Annotation, bool>(annotation => IsEventTypeName(annotation.Identifier.Name)),
                    annotations
                    );
        }
        return false;
    }
#endif

    /// <summary>
    /// Comparison is ordinal and case-sensitive, so "integrationevent" or "Business Event" does not
    /// count as an event annotation.
    /// </summary>
    internal static bool IsEventTypeName(string name) =>
          string.Equals(name, ONStrings.INTEGRATION_EVENT) || string.Equals(name, ONStrings.BUSINESS_EVENT);

    /// <summary>
    /// Maps a reference to whether the feature applies; most kinds are applicable, page fields,
    /// action switches and page references for tables are not.
    /// </summary>
    [Obsolete("Use SearchMatrix")]
    public static FeatureApplicability GetApplicability(DeclarationReference a)
    {
        switch (a)
        {
            case DeclarationReference.DecimalTypeDeclarationReference _:
            case DeclarationReference.BinaryTypeDeclarationReference _:
            case DeclarationReference.IntegerTypeDeclarationReference _:
            case DeclarationReference.BooleanTypeDeclarationReference _:
            case DeclarationReference.TextTypeDeclarationReference _:
            case DeclarationReference.TupleDeclarationReference _:
            case DeclarationReference.PageTypeDeclarationReference _:
            case DeclarationReference.PageWithRunModalTypeDeclarationReference _:
            case DeclarationReference.PageWithOtherModalTypeDeclarationReference _:
            case DeclarationReference.PageWithRunModalModeTypeDeclarationReference _:
            case DeclarationReference.PageWithPageModalDeclarationReference _:
            case DeclarationReference.PageWithPageLookupModalDeclarationReference _:
            case DeclarationReference.PageWithOtherLookupModalDeclarationReference _:
            case DeclarationReference.PageWithRunModalPageModalDeclarationReference _:
            case DeclarationReference.PageWithRunModalPageLookupModalDeclarationReference _:
            case DeclarationReference.PageWithOtherModalPageModalDeclarationReference _:
            case DeclarationReference.PageWithOtherModalPageLookupModalDeclarationReference _:
            case DeclarationReference.PageWithRunModalPageModalModeDeclarationReference _:
            case DeclarationReference.PageWithRunModalPageLookupModalModeDeclarationReference _:
            case DeclarationReference.ProcedureDeclarationReference _:
            case DeclarationReference.PageDeclarationReference _:
            case DeclarationReference.PageBasicDatasetDeclarationReference _:
            case DeclarationReference.PageLookupDatasetDeclarationReference _:
            case DeclarationReference.PageDocumentDatasetDeclarationReference _:
            case DeclarationReference.PageListPartDatasetDeclarationReference _:
            case DeclarationReference.PageArgumentDeclarationReference _:
            case DeclarationReference.PageLabelDeclarationReference _:
            case DeclarationReference.PageActionGroupDeclarationReference _:
            case DeclarationReference.PageActionBarDeclarationReference _:
            case DeclarationReference.PageActionDeclarationReference _:
            case DeclarationReference.PageTriggerDeclarationReference _:
            case DeclarationReference.PageActionGroupTypeDeclarationReference _:
            case DeclarationReference.PageActionBarTypeDeclarationReference _:
            case DeclarationReference.PageActionTypeDeclarationReference _:
            case DeclarationReference.PageActionGroupLikeTypeDeclarationReference _:
            case DeclarationReference.PageActionbarLikeTypeDeclarationReference _:
            case DeclarationReference.PageActionLikeTypeDeclarationReference _:
            case DeclarationReference.PageVariableTypeDeclarationReference _:
            case DeclarationReference.PageParameterTypeDeclarationReference _:
            case DeclarationReference.PageSourceFieldTypeDeclarationReference _:
            case DeclarationReference.GlobalEventCallDeclarationReference _:
            case DeclarationReference.GlobalDotnetAssemblyCallDeclarationReference _:
            case DeclarationReference.GlobalDotnetTypeDeclarationReference _:
            case DeclarationReference.GlobalDotnetPackageTypeDeclarationReference _:
                return FeatureApplicability.Applicable;
            case DeclarationReference.ExternalReference external:
                // External references defer to the reference they wrap, so applicability follows
                // the inner declaration, recursing through nested externals.
                return GetApplicability(external.item2);
            case DeclarationReference.PageFieldDeclarationReference _:
            case DeclarationReference.PageActionSwitchDeclarationReference _:
            case DeclarationReference.PageDeclarationReferenceForTable _:
                return FeatureApplicability.NotApplicable;
            case DeclarationReference.TriggerDeclarationReference trigger:
                // Only the other-trigger case is not applicable; the OnRun trigger and any further
                // trigger kind fall through to applicable.
                switch (trigger.item1)
                {
                    case TriggerType._OnRunTrigger:
                        return FeatureApplicability.Applicable;
                    case TriggerType._OtherTrigger _:
                        return FeatureApplicability.NotApplicable;
                    default:
                        return FeatureApplicability.Applicable;
                }
            // Unlike IsDeclarationExcluded, an unlisted reference kind here throws instead of
            // getting a default answer, so new reference kinds must be added to this switch.
            default:
                throw new MatchFailureException();
        }
    }

    /// <summary>
    /// Uses F# structural equality on the union value, so the result is true only when
    /// GetApplicability returns exactly Applicable.
    /// </summary>
    [Obsolete("Use SearchMatrix")]
    public static bool IsApplicable(DeclarationReference a) =>
        GetApplicability(a)
        .Equals(
            FeatureApplicability.Applicable,
            LanguagePrimitives.GenericEqualityComparer
        );

    /// <summary>
    /// Matches only when the identifier starts exactly at localKey; a position inside the
    /// identifier but past its first character does not match.
    /// </summary>
    internal static FSharpValueOption<NodePath> TryMatchIdentifierStart(int localKey, Identifier id, NodePath ctx) =>
            id.Position.StartIndex == localKey
            ? FSharpValueOption<NodePath>.NewValueSome(ctx)
            : FSharpValueOption<NodePath>.ValueNone;

    /// <summary>
    /// FSharpOption None is represented as null, so the null test is what handles an absent
    /// identifier; without it the Value access would throw.
    /// </summary>
    internal static FSharpValueOption<NodePath> TryMatchOptionalIdentifierStart(int localKey, FSharpOption<Identifier> idOpt, NodePath ctx) =>
        idOpt is not null && idOpt.Value.Position.StartIndex == localKey
            ? FSharpValueOption<NodePath>.NewValueSome(ctx)
            : FSharpValueOption<NodePath>.ValueNone;
}
