/*
 * Turns prism URIs into typed step paths, and provides the step-kind lookups that parsing and
 * validation use. ParseUriString checks that the text is a well-formed absolute URI and passes the
 * Uri to ParseUri. ParseUri reads path segments as kind/value pairs, requires the first kind to be
 * an object kind and every later kind to be a non-object kind, and can run AssertValid on the
 * result. ValidateGlobal checks the head step and hands the remaining steps to ValidateLocal, and
 * TryExtractOverload pulls an overload index out of a path. The extension class maps kinds to URI
 * names, object types and flags, and PrismUriScheme holds the scheme name and prefix.
 */
using System.Collections.Frozen;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System.Linq;
using System;
using Vallavan.Syntax.StartupCode;

namespace Vallavan.Syntax.AlPrismPath;

[RequireQualifiedAccess]
public static partial class PrismPathModule
{
    /// <summary>
    /// Each read returns PrismPathStepRules.StepKindsByName, the name-to-kind table that
    /// TryParseStepKindUriName consults when ParseUri reads a kind segment.
    /// </summary>
    public static FrozenDictionary<string, PrismPathStepKind> StepKindUriNameToValue => PrismPathStepRules.StepKindsByName;

    /// <summary>
    /// The span is copied to a string because the table is keyed by string. A name missing from the
    /// table yields ValueNone instead of throwing, which leaves ParseUri to raise the error with
    /// the offending text.
    /// </summary>
    public static FSharpValueOption<PrismPathStepKind> TryParseStepKindUriName(ReadOnlySpan<char> name)
    {
        var key = name.ToString();
        return StepKindUriNameToValue.TryGetValue(key, out var value) 
            ? FSharpValueOption<PrismPathStepKind>.NewValueSome(value) 
            : FSharpValueOption<PrismPathStepKind>.ValueNone;
    }

    /// <summary>
    /// Finds the first Overload step and, if its value is an index, returns the path with every
    /// Overload step removed together with that index. For example, table Customer, procedure Post,
    /// overload 2 gives (table Customer, procedure Post; 2). It returns None when there is no
    /// Overload step or when the first one carries a name.
    /// </summary>
    public static FSharpOption<Tuple<PrismPath, int>> TryExtractOverload(PrismPath path)
    {
        // TryPick stops at the first step whose picker returns Some. Returning null from the
        // lambda is F#'s None, so non-overload steps are passed over.
        var overloadOption = ListModule.TryPick(
            FuncConvert.FromFunc<PrismPathStep, FSharpOption<PrismPathStepValue>>(
                x => x.kind == PrismPathStepKind.Overload ? FSharpOption<PrismPathStepValue>.Some(x.stepValue) : null),
            path.steps);

        // F# represents None as null, so this is the case where the path has no Overload step.
        if (overloadOption is null)
        {
            return null;
        }
        var overload = overloadOption.Value;

        // An overload given as a name has no index to extract, so no result is produced and the
        // caller keeps the original path.
        if (overload is PrismPathStepValue.Name)
        {
            return null;
        }

        // Once the Name case is ruled out, the value is read as the Index case.
        var index = ((PrismPathStepValue.Index)overload).index;

        // All Overload steps are removed, not only the one picked above, so the returned path
        // holds just the navigation steps.
        var filteredSteps = ListModule.Filter(
            FuncConvert.FromFunc<PrismPathStep, bool>(x => x.kind != PrismPathStepKind.Overload),
            path.steps);


        var filteredPath = new PrismPath(filteredSteps);
        // The index comes from the first Overload step even if later ones existed.
        return FSharpOption<Tuple<PrismPath, int>>.Some(new Tuple<PrismPath, int>(filteredPath, index));

    }

    /// <summary>
    /// Checks the rules that depend on position: the head step must be an object kind and must
    /// carry a name rather than an index, and the rest of the path goes to ValidateLocal. Errors
    /// come back in the order they were found, and an empty path yields an empty list.
    /// </summary>
    public static FSharpList<PrismPathValidationError> ValidateGlobal(PrismPath path)
    {
        var collector = new ListCollector<PrismPathValidationError>();

        // TailOrNull is null only for the empty list, so this block runs for any path with at
        // least one step. In that case segments is the tail, which may itself be empty.
        if (path.steps.TailOrNull is { } segments)
        {
            var initialStep = path.steps.HeadOrDefault;
            var initialObjectTypeOption = initialStep.kind.TryGetObjectType();
            // Tag 1 is the ValueSome case, so this fires when the head kind has no object type,
            // for example a path that starts with field.
            if (initialObjectTypeOption.Tag != 1)
            {
                collector.Add(PrismPathValidationError.InitialStepIsNotAnObject);
            }

            // This check is independent of the one above, so a single head step can produce both
            // errors.
            if (initialStep.stepValue is PrismPathStepValue.Index)
            {
                collector.Add(PrismPathValidationError.InitialStepIsMissingObjectName);
            }

            // Only the steps after the head are passed on, so ValidateLocal never sees the object
            // step.
            collector.AddMany(ValidateLocal(new PrismPath(segments)));
        }

        // Close yields the errors as an F# list in the order they were added.
        return collector.Close();
    }

    /// <summary>
    /// Builds a path from the URI's segments read in pairs, a kind followed by its value. For
    /// example, table, Customer, field, No. gives a Table step named Customer and then a Field step
    /// named No. It throws PrismPathParseException for a relative URI, another scheme, an unknown
    /// kind, a misplaced object kind, a non-integer overload value or no steps at all.
    /// </summary>
    public static PrismPath ParseUri(Uri uri, bool validate)
    {
        if (!uri.IsAbsoluteUri) {
            throw new PrismPathParseException("URI must be absolute");
        }
        
        // The scheme comparison ignores case, so PRISM is accepted as well as prism.
        if (!StringComparer.OrdinalIgnoreCase.Equals("prism", uri.Scheme)) {
            throw new PrismPathParseException("URI must use the prism scheme");
        }

        // Steps are consed onto the front as they are read, so the list is built newest-first and
        // reversed after the loop.
        var list = FSharpList<PrismPathStep>.Empty;
        // Holds the kind read from the previous segment. Null means the next segment names a kind;
        // non-null means the next segment is that kind's value.
        FSharpOption<PrismPathStepKind> stepKindOption = null;
        // This is overwritten on every value segment and read right after, so it carries nothing
        // between steps.
        FSharpOption<PrismPathStepValue> stepValueOption = null;

        for (var index = 0; index < uri.Segments.Length; index++)
        {
            var rawStep = uri.Segments[index];
            var kindText = rawStep.AsSpan();

            // Remove trailing "/" from each path segment
            if (kindText.EndsWith("/")) {
                // The range ^1 drops just the final character, which is the slash that separates
                // segments.
                kindText = kindText[..^1];
            }
        
            // Unescaping here lets names with percent-encoded characters be matched and stored
            // decoded, for example Sales%20Header becomes Sales Header.
            kindText = Uri.UnescapeDataString(kindText.ToString()).AsSpan();

            // No kind is pending, so this segment must name a step kind.
            if (stepKindOption == null) {
                var navigationOption = PrismPathModule.TryParseStepKindUriName(kindText);
                // Tag 1 is ValueSome; any other tag means the decoded text is not a key of
                // StepKindUriNameToValue.
                if (navigationOption.Tag != 1) {
                    throw new PrismPathParseException($"Unknown navigation step kind: \"{kindText.ToString()}\"");
                }
                
                var navigation = navigationOption.Item;

                // This is true only for the twenty object kinds that TryGetObjectType maps, such
                // as table or codeunit.
                var isPreviousObject = PrismPathStepKindTypeExtensions.TryGetObjectType(navigation).Tag == 1;

                // if no non-previous nodes are collected,
                // the first node must be an object
                if(list.TailOrNull is null && !isPreviousObject)
                {
                    throw new PrismPathParseException("Unexpected non-object type at index 0 in Prism URI");
                }

                // A non-null TailOrNull means at least one step has been collected. Together with
                // the check above, this allows exactly one object step, and only at the start.
                if (list.TailOrNull != null && isPreviousObject)
                {
                    // if non-previous nodes have been collected,
                    // a previous object is no longer valid
                    throw new PrismPathParseException("Unexpected object type at index > 0 in Prism URI");
                }
                
                // The kind is held until the next segment supplies its value; no step is added
                // yet.
                stepKindOption = FSharpOption<PrismPathStepKind>.Some(navigation);
            } else {
                var stepKind = stepKindOption.Value;

                // Overload values are parsed as integers and become Index values, while every
                // other kind keeps the decoded text as a Name.
                switch (stepKind)
                {
                    case PrismPathStepKind.Overload:
                        var asNumber = 0;
                        // For example, 2 becomes Index 2, and text that is not an integer ends
                        // parsing with an exception.
                        if (int.TryParse(kindText, out asNumber))
                        {
                            var indexStepValue = PrismPathStepValue.NewIndex(asNumber);
                            stepValueOption = FSharpOption<PrismPathStepValue>.Some(indexStepValue);
                        } else
                        {
                            throw new PrismPathParseException($"Invalid overload index: {kindText.ToString()}");
                        }
                        break;

                    default:
                        // The decoded text is taken as it is, with no check against the kind it
                        // belongs to.
                        var stepValue = kindText.ToString();
                        var nameStepValue = PrismPathStepValue.NewName(stepValue);
                        stepValueOption = FSharpOption<PrismPathStepValue>.Some(nameStepValue);
                        break;
                }

                // Both options are set at this point: the kind comes from the previous segment and
                // the value from this one.
                var step = new PrismPathStep(stepKindOption.Value, stepValueOption.Value);
                list = FSharpList<PrismPathStep>.Cons(step, list);
                // Clearing the pending kind makes the loop read the next segment as a kind again.
                stepKindOption = null;
            }
        }

        // This is raised both for a URI with no segments and for one whose only segment is a kind
        // with no value after it, since in both cases no step was added.
        if (list.Length == 0) {
            throw new PrismPathParseException("URI is empty");
        }

        // The reverse restores URI order, so the object step comes first.
        var listReversed = ListModule.Reverse(list);

        var path = new PrismPath(listReversed);

        if (validate)
        {
            // Validation runs only on request, after the whole path is built, so the parse errors
            // above always surface before any validation error.
            AssertValid(path);
        }

        return path;
    }

    /// <summary>
    /// Rejects text that is not a well-formed absolute URI, builds the Uri, and passes it with the
    /// validate flag to ParseUri.
    /// </summary>
    public static PrismPath ParseUriString(string uriString, bool validate)
    {
        // IsWellFormedUriString is stricter than TryCreate (for example, it rejects unescaped
        // spaces), so such text fails here with its own message.
        if (!Uri.IsWellFormedUriString(uriString, UriKind.Absolute)) {
            throw new PrismPathParseException("URI is not well-formed");
        }

        // TryCreate produces the Uri instance that ParseUri needs, and a failure is reported as a
        // parse exception instead of a null URI.
        if (!Uri.TryCreate(uriString, UriKind.Absolute, out var uri))
            throw new PrismPathParseException("Invalid URI");

        return ParseUri(uri, validate);
    }
}

/// <summary>
/// AutoOpen lets F# code that opens the namespace use these members without naming the class.
/// </summary>
[global::Microsoft.FSharp.Core.AutoOpen]
public static class PrismPathStepKindTypeExtensions
{
    /// <summary>
    /// Tests the IsAfter, IsBefore, IsFirst and IsLast flags in that order, and the first true one
    /// picks the Add kind. A Positioning with none of them set falls back to AddBefore.
    /// </summary>
    public static PrismPathStepKind ToAddStepKind(Positioning positioning)
    {
        return positioning switch
        {
            { IsAfter: true } => PrismPathStepKind.AddAfter,
            { IsBefore: true } => PrismPathStepKind.AddBefore,
            { IsFirst: true } => PrismPathStepKind.AddFirst,
            { IsLast: true } => PrismPathStepKind.AddLast,
            _ => PrismPathStepKind.AddBefore
        };
    }

    /// <summary>
    /// This works like ToAddStepKind but yields Move kinds, with the same flag order and the same
    /// fallback to MoveBefore.
    /// </summary>
    public static PrismPathStepKind ToMoveStepKind(Positioning positioning)
    {
        return positioning switch
        {
            { IsAfter: true } => PrismPathStepKind.MoveAfter,
            { IsBefore: true } => PrismPathStepKind.MoveBefore,
            { IsFirst: true } => PrismPathStepKind.MoveFirst,
            { IsLast: true } => PrismPathStepKind.MoveLast,
            _ => PrismPathStepKind.MoveBefore
        };
    }

    /// <summary>
    /// Gives the lowercase URI name of each kind listed, for example PageExtension becomes
    /// pageextension. A kind outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public static string ToUriName(this PrismPathStepKind a) => a switch
    {
        PrismPathStepKind.Table => "table",
        PrismPathStepKind.TableExtension => "tableextension",
        PrismPathStepKind.Page => "page",
        PrismPathStepKind.PageExtension => "pageextension",
        PrismPathStepKind.Report => "report",
        PrismPathStepKind.ReportExtension => "reportextension",
        PrismPathStepKind.Codeunit => "codeunit",
        PrismPathStepKind.XmlPort => "xmlport",
        PrismPathStepKind.Query => "query",
        PrismPathStepKind.ControlAddIn => "controladdin",
        PrismPathStepKind.Enum => "enum",
        PrismPathStepKind.EnumExtension => "enumextension",
        PrismPathStepKind.PageCustomization => "pagecustomization",
        PrismPathStepKind.Profile => "profile",
        PrismPathStepKind.ProfileExtension => "profileextension",
        PrismPathStepKind.DotNet => "dotnet",
        PrismPathStepKind.Interface => "interface",
        PrismPathStepKind.PermissionSet => "permissionset",
        PrismPathStepKind.PermissionSetExtension => "permissionsetextension",
        PrismPathStepKind.Entitlement => "entitlement",

        PrismPathStepKind.Variable => "variable",
        PrismPathStepKind.Parameter => "parameter",
        PrismPathStepKind.Procedure => "procedure",
        PrismPathStepKind.Event => "event",
        PrismPathStepKind.Trigger => "trigger",
        PrismPathStepKind.Field => "field",
        PrismPathStepKind.Modify => "modify",
        PrismPathStepKind.Key => "key",
        PrismPathStepKind.FieldGroup => "fieldgroup",
        PrismPathStepKind.Property => "property",
        PrismPathStepKind.RequestPage => "requestpage",
        PrismPathStepKind.DataItem => "dataitem",
        PrismPathStepKind.Column => "column",
        PrismPathStepKind.Layout => "layout",
        PrismPathStepKind.Label => "label",
        PrismPathStepKind.Filter => "filter",
        PrismPathStepKind.TableElement => "tableelement",
        PrismPathStepKind.TextElement => "textelement",
        PrismPathStepKind.TextAttribute => "textattribute",
        PrismPathStepKind.FieldElement => "fieldelement",
        PrismPathStepKind.FieldAttribute => "fieldattribute",
        PrismPathStepKind.Area => "area",
        PrismPathStepKind.Control => "control",
        PrismPathStepKind.Action => "action",
        PrismPathStepKind.View => "view",
        PrismPathStepKind.Value => "value",
        PrismPathStepKind.Assembly => "assembly",
        PrismPathStepKind.Type => "type",

        PrismPathStepKind.Add => "add",
        PrismPathStepKind.AddFirst => "addfirst",
        PrismPathStepKind.AddLast => "addlast",
        PrismPathStepKind.AddBefore => "addbefore",
        PrismPathStepKind.AddAfter => "addafter",
        PrismPathStepKind.MoveFirst => "movefirst",
        PrismPathStepKind.MoveLast => "movelast",
        PrismPathStepKind.MoveBefore => "movebefore",
        PrismPathStepKind.MoveAfter => "moveafter",
        PrismPathStepKind.Overload => "overload",

        _ => throw new ArgumentOutOfRangeException(nameof(a))
    };

    /// <summary>
    /// Returns ValueNone for the object kinds and for Overload, and ValueSome with a fixed flag for
    /// every other listed kind, for example true for Field and false for Procedure. A kind outside
    /// the list throws ArgumentOutOfRangeException.
    /// </summary>
    public static FSharpValueOption<bool> TryGetObjectTypeRequirement(this PrismPathStepKind @this, ObjectType objectType)
    {
        return @this switch
        {
            PrismPathStepKind.Table => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.TableExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Page => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.PageExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Report => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.ReportExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Codeunit => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.XmlPort => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Query => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.ControlAddIn => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Enum => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.EnumExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.PageCustomization => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Profile => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.ProfileExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.DotNet => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Interface => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.PermissionSet => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.PermissionSetExtension => FSharpValueOption<bool>.ValueNone,
            PrismPathStepKind.Entitlement => FSharpValueOption<bool>.ValueNone,

            PrismPathStepKind.Variable => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Parameter => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Procedure => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Event => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Trigger => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Field => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Modify => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Key => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.FieldGroup => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Property => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.RequestPage => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.DataItem => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Column => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Layout => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Label => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Filter => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.TableElement => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.TextElement => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.TextAttribute => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.FieldElement => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.FieldAttribute => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Area => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Control => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Action => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.View => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Value => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Assembly => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.Type => FSharpValueOption<bool>.NewValueSome(false),

            PrismPathStepKind.Add => FSharpValueOption<bool>.NewValueSome(false),
            PrismPathStepKind.AddFirst => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.AddLast => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.AddBefore => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.AddAfter => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.MoveFirst => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.MoveLast => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.MoveBefore => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.MoveAfter => FSharpValueOption<bool>.NewValueSome(true),
            PrismPathStepKind.Overload => FSharpValueOption<bool>.ValueNone,

            // this should not be reachable
            _ => throw new ArgumentOutOfRangeException(nameof(@this))
        };
    }

    /// <summary>
    /// Maps each of the twenty object kinds to the ObjectType of the same name. Member, add, move
    /// and overload kinds give ValueNone, which ParseUri and ValidateGlobal treat as not an object.
    /// </summary>
    public static FSharpValueOption<ObjectType> TryGetObjectType(this PrismPathStepKind a)
    {
        return a switch
        {
            PrismPathStepKind.Table => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Table),
            PrismPathStepKind.TableExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.TableExtension),
            PrismPathStepKind.Page => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Page),
            PrismPathStepKind.PageExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageExtension),
            PrismPathStepKind.Report => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Report),
            PrismPathStepKind.ReportExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ReportExtension),
            PrismPathStepKind.Codeunit => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Codeunit),
            PrismPathStepKind.XmlPort => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.XmlPort),
            PrismPathStepKind.Query => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Query),
            PrismPathStepKind.ControlAddIn => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ControlAddIn),
            PrismPathStepKind.Enum => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Enum),
            PrismPathStepKind.EnumExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.EnumExtension),
            PrismPathStepKind.PageCustomization => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageCustomization),
            PrismPathStepKind.Profile => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Profile),
            PrismPathStepKind.ProfileExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ProfileExtension),
            PrismPathStepKind.DotNet => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.DotNet),
            PrismPathStepKind.Interface => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Interface),
            PrismPathStepKind.PermissionSet => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSet),
            PrismPathStepKind.PermissionSetExtension => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSetExtension),
            PrismPathStepKind.Entitlement => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Entitlement),
            _ => FSharpValueOption<ObjectType>.ValueNone,
        };
    }

    /// <summary>
    /// Tag 1 is ValueSome, so this is true exactly for the kinds that TryGetObjectType maps.
    /// </summary>
    public static bool HasObjectType(this PrismPathStepKind a) => a.TryGetObjectType().Tag == 1;
}

/// <summary>
/// The Literal attribute makes these compile-time constants for F# callers as well as for C#.
/// </summary>
[RequireQualifiedAccess]
public static class PrismUriScheme
{
    /// <summary>
    /// This is the scheme that ParseUri accepts, compared without regard to case.
    /// </summary>
    [Literal]
    public const string Name = "prism";

    /// <summary>
    /// This is Name followed by a colon, the text an absolute prism URI starts with, for example
    /// prism:table.
    /// </summary>
    [Literal]
    public const string Prefix = Name + ":";
}
