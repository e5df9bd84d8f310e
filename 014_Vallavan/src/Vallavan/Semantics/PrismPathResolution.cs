/*
 * Turns semantic declaration references into kind-tagged path steps (a step kind paired with a
 * text segment) and into position keys (a name paired with a source start index).
 * tryDeclPrismPathStep is the core mapping, and tryDataItemName supplies its segment for report,
 * query and dataport data items. declSteps wraps that single step in a list and, for event
 * declarations, puts a Variable step ahead of it. tryDeclarationPositionKey maps an overlapping
 * but different set of reference cases to keys through positionKey. objectReferenceFromStep goes
 * the other way, from a named step of an object kind to an object reference. F# options appear
 * here as null when empty, so each null return means None.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

/// <summary>
/// Resolution of declaration references into kind-tagged path steps and position keys.
/// </summary>
public static partial class PrismPathResolution
{
    // Request-path sentinel step values.
    public const string RequestPageStepValue = "RequestPage";

    /// <summary>
    /// Fixed segment for the RequestForm step. The RequestFormRef case reads no data from the
    /// reference, so every such reference yields this same segment, just as RequestPageStepValue
    /// does for request pages.
    /// </summary>
    public const string RequestFormStepValue = "RequestForm";

    /// <summary>An object reference built from a named step whose kind is an object type.</summary>
    internal static FSharpOption<Vallavan.Syntax.ObjectReference> objectReferenceFromStep(Vallavan.Syntax.PrismPathStep step)
    {
        // The step's value is read once and tested for its shape. The step's Kind is only
        // consulted after the value is known to be a Name.
        Vallavan.Syntax.PrismPathStepValue objectReferenceFromStep_value;
        Vallavan.Syntax.PrismPathStep objectReferenceFromStep_step = step;
        objectReferenceFromStep_value = objectReferenceFromStep_step.Value;
        // Only a step whose value is a Name can yield a reference. Any other value shape skips the
        // switch entirely and reaches the final None, whatever its kind.
        if (objectReferenceFromStep_value is Vallavan.Syntax.PrismPathStepValue.Name)
        {
            Vallavan.Syntax.PrismPathStepValue.Name nameValue = (Vallavan.Syntax.PrismPathStepValue.Name)objectReferenceFromStep_value;
            string name = nameValue.Value;
            Vallavan.Syntax.PrismPathStep s = step;
            // The step kind picks the ObjectType, and the name is wrapped as a by-name reference.
            // For example, a Table step named Customer yields Some(ObjectReference(Table,
            // NameReference "Customer")).
            switch (s.Kind)
                {
                case Vallavan.Syntax.PrismPathStepKind.Codeunit:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Codeunit, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.Table:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.Form:
                    // No AL object type stands for this C/AL kind.
                    return null;
                case Vallavan.Syntax.PrismPathStepKind.Page:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Page, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.Report:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Report, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.MenuSuite:
                    // No AL object type stands for this C/AL kind.
                    return null;
                case Vallavan.Syntax.PrismPathStepKind.Query:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Query, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.XmlPort:
                    return FSharpOption<Vallavan.Syntax.ObjectReference>.Some(new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.XmlPort, Vallavan.Syntax.Reference.NewNameReference(name)));
                case Vallavan.Syntax.PrismPathStepKind.Dataport:
                    // No AL object type stands for this C/AL kind.
                    return null;
                // Kinds that are not object types, such as Field, Procedure or Control, have no
                // object reference and give None.
                default:
                    return null;
                }
        }
        // Reached for any step whose value is not a Name.
        return null;
    }

    /// A data item's path segment: its name when present, otherwise the
    /// formatted text of its table reference; None when neither is present.
    internal static FSharpOption<string> tryDataItemName(FSharpOption<string> nameOpt, FSharpOption<Vallavan.Syntax.ObjectReference> tableRefOpt)
    {
        // The explicit name takes priority. When both the name and the table reference are
        // present, the table reference is ignored completely.
        if (nameOpt != null)
        {
            FSharpOption<string> name = nameOpt;
            return FSharpOption<string>.Some(name.Value);
        }
        else if (tableRefOpt != null)
        {
            FSharpOption<Vallavan.Syntax.ObjectReference> tableRef = tableRefOpt;
            Vallavan.Syntax.ObjectReference or = tableRef.Value;
            // Used only when the name is absent. For example, (None, Some tableRef) gives
            // Some(tableRef.Format), so the segment is whatever text the reference formats to.
            return FSharpOption<string>.Some(or.Format);
        }
        else
        {
            // With neither a name nor a table reference there is no segment, and callers turn this
            // into "no step".
            return null;
        }
    }

    /// The kind-tagged path step naming a declaration, looking through an
    /// external reference; None for declarations that have no step.
    public static FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> tryDeclPrismPathStep(SemanticAnalysis.DeclarationReference dr)
    {
        SemanticAnalysis.DeclarationReference tryDeclPrismPathStep_pc;
        // Peels exactly one ExternalReference layer, so the inner reference (item2) decides the
        // step. A nested ExternalReference inside it would reach the switch's default and yield
        // None.
        if (dr.Tag == SemanticAnalysis.DeclarationReference.Tags.ExternalReference)
        {
            tryDeclPrismPathStep_pc = ((SemanticAnalysis.DeclarationReference.ExternalReference)dr).item2;
        }
        else
        {
            tryDeclPrismPathStep_pc = dr;
        }
        SemanticAnalysis.DeclarationReference tryDeclPrismPathStep_idref = tryDeclPrismPathStep_pc;
        // Each case picks the identifier or text that names the declaration and pairs it with the
        // matching step kind. Cases that are not listed yield None, for example return values,
        // system functions and unresolvable references.
        switch (tryDeclPrismPathStep_idref.Tag)
        {
            case SemanticAnalysis.DeclarationReference.Tags.FieldDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FieldDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FieldDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.TypedIdentifier tIdField = declRef.item;
                    // Fields, properties, variables and parameters carry a TypedIdentifier. Only
                    // its Identifier's value becomes the segment; the type plays no part in the
                    // step.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Field, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(tIdField.Identifier)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.KeyDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.KeyDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.KeyDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.Identifier keyId0 = declRef.item;
                    // Keys and procedures hold a bare Identifier, and its value is the segment.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Key, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(keyId0)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.ProcedureDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.Identifier procId0 = declRef.item;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Procedure, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(procId0)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.PropertyDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PropertyDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PropertyDeclarationReference)tryDeclPrismPathStep_idref;
                    // A declared property and a property step reference (below) both produce the
                    // Property kind, so the two cases cannot be told apart by their step.
                    Vallavan.Syntax.TypedIdentifier tIdProp = declRef.item;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Property, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(tIdProp.Identifier)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.VariableDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.VariableDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.VariableDeclarationReference)tryDeclPrismPathStep_idref;
                    // Variables and parameters keep their TypedIdentifier in item1 rather than
                    // item.
                    Vallavan.Syntax.TypedIdentifier tIdVar = declRef.item1;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Variable, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(tIdVar.Identifier)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.ParameterDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ParameterDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ParameterDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.TypedIdentifier tIdParam = declRef.item1;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Parameter, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(tIdParam.Identifier)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.TriggerDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.TriggerDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.TriggerDeclarationReference)tryDeclPrismPathStep_idref;
                    // For a trigger the name is item2, not the reference's first item.
                    Vallavan.Syntax.Identifier trigId0 = declRef.item2;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Trigger, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(trigId0)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.PropertyStepDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PropertyStepDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PropertyStepDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.Property p0 = declRef.item;
                    // A property step reference holds a whole Property node. Its identifier is
                    // extracted with GetIdentifier and then read with GetValue, like the other
                    // identifiers.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Property, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(Vallavan.Syntax.Extensions.SyntaxExtensions.GetIdentifier(p0))));
                }

            case SemanticAnalysis.DeclarationReference.Tags.FormControlDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FormControlDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FormControlDeclarationReference)tryDeclPrismPathStep_idref;
                    SemanticAnalysis.FormControlNode fcn = declRef.item;
                    // Form and page controls use the node's raw path segment rather than a parsed
                    // identifier. Both map to Control, the same kind used for section controls
                    // below.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Control, fcn.RawPrismPathSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.PageControlDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PageControlDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PageControlDeclarationReference)tryDeclPrismPathStep_idref;
                    SemanticAnalysis.PageControlNode pcn0 = declRef.item;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Control, pcn0.RawPrismPathSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.PageActionDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PageActionDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PageActionDeclarationReference)tryDeclPrismPathStep_idref;
                    SemanticAnalysis.PageActionNode pan0 = declRef.item;
                    // Page actions also take the raw path segment, but with the Action kind rather
                    // than Control.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Action, pan0.RawPrismPathSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.EventDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.EventDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.EventDeclarationReference)tryDeclPrismPathStep_idref;
                    // Only the event's own identifier (item2) is used here. declSteps adds the
                    // item1 identifier separately as a leading Variable step.
                    Vallavan.Syntax.Identifier evId0 = declRef.item2;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Event, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(evId0)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.FieldGroupDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FieldGroupDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FieldGroupDeclarationReference)tryDeclPrismPathStep_idref;
                    Vallavan.Syntax.Identifier gnId0 = declRef.item;
                    // A field group is named by its bare Identifier in item.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.FieldGroup, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(gnId0)));
                }

            case SemanticAnalysis.DeclarationReference.Tags.RequestPageRef:
                // No data is read from a RequestPageRef, so the fixed RequestPageStepValue is the
                // segment for every request page.
                return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.RequestPage, PrismPathResolution.RequestPageStepValue));

            case SemanticAnalysis.DeclarationReference.Tags.ReportDataItemDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ReportDataItemDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ReportDataItemDeclarationReference)tryDeclPrismPathStep_idref;
                    FSharpOption<Vallavan.Syntax.ObjectReference> tableRefOpt0 = declRef.item2;
                    FSharpOption<string> nameOpt = declRef.item1;
                    // The data-item segment is the data item's name, or else its table reference
                    // text. With neither, no step is produced. Query and dataport data items below
                    // follow the same rule.
                    FSharpOption<string> dataItemSegment = PrismPathResolution.tryDataItemName(nameOpt, tableRefOpt0);
                    if (dataItemSegment == null)
                    {
                        return null;
                    }
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.DataItem, dataItemSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.QueryDataItemDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.QueryDataItemDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.QueryDataItemDeclarationReference)tryDeclPrismPathStep_idref;
                    FSharpOption<Vallavan.Syntax.ObjectReference> tableRefOpt0 = declRef.item2;
                    FSharpOption<string> nameOpt = declRef.item1;
                    // Same data-item rule as for reports: the name first, then the table reference
                    // text.
                    FSharpOption<string> dataItemSegment = PrismPathResolution.tryDataItemName(nameOpt, tableRefOpt0);
                    if (dataItemSegment == null)
                    {
                        return null;
                    }
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.DataItem, dataItemSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.DataportDataItemDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.DataportDataItemDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.DataportDataItemDeclarationReference)tryDeclPrismPathStep_idref;
                    FSharpOption<Vallavan.Syntax.ObjectReference> tableRefOpt0 = declRef.item2;
                    FSharpOption<string> nameOpt = declRef.item1;
                    // Dataport data items also map to the plain DataItem kind, so they share it
                    // with report and query data items.
                    FSharpOption<string> dataItemSegment = PrismPathResolution.tryDataItemName(nameOpt, tableRefOpt0);
                    if (dataItemSegment == null)
                    {
                        return null;
                    }
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.DataItem, dataItemSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.ReportColumnDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ReportColumnDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ReportColumnDeclarationReference)tryDeclPrismPathStep_idref;
                    // A report column carries an optional segment. When it is absent, the column
                    // produces no step.
                    FSharpOption<string> columnSegment = declRef.item;
                    if (columnSegment == null)
                    {
                        return null;
                    }
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Column, columnSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.QueryColumnDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.QueryColumnDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.QueryColumnDeclarationReference)tryDeclPrismPathStep_idref;
                    // Query columns keep the optional segment in item1 rather than item, and an
                    // absent segment again gives None.
                    FSharpOption<string> columnSegment = declRef.item1;
                    if (columnSegment == null)
                    {
                        return null;
                    }
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Column, columnSegment.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.SectionDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.SectionDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.SectionDeclarationReference)tryDeclPrismPathStep_idref;
                    SemanticAnalysis.QualifiedStepName sectionName0 = declRef.item2;
                    // A section is named by a QualifiedStepName taken from item2, and its Value is
                    // used as-is.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Section, sectionName0.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.SectionControlDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.SectionControlDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.SectionControlDeclarationReference)tryDeclPrismPathStep_idref;
                    // A section control's name is item3, and it maps to Control, the same kind as
                    // form and page controls.
                    SemanticAnalysis.QualifiedStepName ctrlName0 = declRef.item3;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Control, ctrlName0.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.XmlPortElementDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.XmlPortElementDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.XmlPortElementDeclarationReference)tryDeclPrismPathStep_idref;
                    SemanticAnalysis.QualifiedStepName name0 = declRef.item4;
                    SemanticAnalysis.XmlPortSourceKind ksrc = declRef.item2;
                    SemanticAnalysis.XmlPortElementKind kelm = declRef.item1;
                    // The step kind depends on both the element kind and the source kind. When
                    // tryXmlPortStepKind gives None for that pair, the element has no step at all.
                    // The name itself comes from item4.
                    FSharpOption<Vallavan.Syntax.PrismPathStepKind> k = SemanticAnalysis.tryXmlPortStepKind(kelm, ksrc);
                    if (k == null)
                    {
                        return null;
                    }
                    Vallavan.Syntax.PrismPathStepKind k_ = k.Value;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(k_, name0.Value));
                }

            case SemanticAnalysis.DeclarationReference.Tags.RequestFormRef:
                // Like request pages, a request form always gets the same fixed segment.
                return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.RequestForm, PrismPathResolution.RequestFormStepValue));

            case SemanticAnalysis.DeclarationReference.Tags.LabelDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.LabelDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.LabelDeclarationReference)tryDeclPrismPathStep_idref;
                    string lblVal0 = declRef.item;
                    // Labels and menu nodes already carry plain strings, and these are used as the
                    // segment unchanged.
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Label, lblVal0));
                }

            case SemanticAnalysis.DeclarationReference.Tags.MenuNodeDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.MenuNodeDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.MenuNodeDeclarationReference)tryDeclPrismPathStep_idref;
                    string mnodeVal0 = declRef.item1;
                    return FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Some(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.MenuNode, mnodeVal0));
                }

            // Any other reference kind, including an ExternalReference nested inside another one,
            // has no step.
            default:
                return null;
        }
    }

    /// <summary>
    /// Path steps for a declaration: its own step, and for an event
    /// declaration (looking through an external reference) a leading
    /// Variable step built from the event reference's first identifier.
    /// None when the declaration has no step.
    /// </summary>
    internal static FSharpOption<FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>> declSteps(SemanticAnalysis.DeclarationReference dr)
    {
        SemanticAnalysis.DeclarationReference dr_;
        // The unwrapped reference is used only to detect an event. tryDeclPrismPathStep is given
        // the original dr and unwraps it itself, so both see the same declaration.
        if (dr.Tag == SemanticAnalysis.DeclarationReference.Tags.ExternalReference)
        {
            dr_ = ((SemanticAnalysis.DeclarationReference.ExternalReference)dr).item2;
        }
        else
        {
            dr_ = dr;
        }
        FSharpOption<Tuple<Vallavan.Syntax.PrismPathStepKind, string>> selfStep = PrismPathResolution.tryDeclPrismPathStep(dr);
        // An event gets a two-step list: a Variable step from item1, then its own Event step. For
        // example, item1 Cust and item2 OnAfterInsert give [(Variable, Cust); (Event,
        // OnAfterInsert)].
        if (dr_ is SemanticAnalysis.DeclarationReference.EventDeclarationReference eventRef)
        {
            // Without a self step, control falls through to the None return below rather than
            // producing a lone Variable step.
            if (selfStep != null)
            {
                Vallavan.Syntax.Identifier eventName = eventRef.item1;
                Tuple<Vallavan.Syntax.PrismPathStepKind, string> selfStep_ = selfStep.Value;
                return FSharpOption<FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>>.Some(FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Cons(new Tuple<Vallavan.Syntax.PrismPathStepKind, string>(Vallavan.Syntax.PrismPathStepKind.Variable, Vallavan.Syntax.Extensions.SyntaxExtensions.GetValue(eventName)), FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Cons(selfStep_, FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Empty)));
            }
        }
        // Any other declaration with a step gets a one-element list. Without a step, the whole
        // result is None rather than an empty list.
        if (selfStep != null)
        {
            Tuple<Vallavan.Syntax.PrismPathStepKind, string> selfStep_ = selfStep.Value;
            return FSharpOption<FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>>.Some(FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Cons(selfStep_, FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Empty));
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The declaration's position key, looking through an external
    /// reference; ValueNone for declarations without a source identifier.
    /// </summary>
    public static FSharpValueOption<(string, int)> tryDeclarationPositionKey(SemanticAnalysis.DeclarationReference dr)
    {
        SemanticAnalysis.DeclarationReference dr_;
        // Peels the same single ExternalReference layer as tryDeclPrismPathStep, so an external
        // reference keys on the declaration it wraps.
        if (dr.Tag == SemanticAnalysis.DeclarationReference.Tags.ExternalReference)
        {
            dr_ = ((SemanticAnalysis.DeclarationReference.ExternalReference)dr).item2;
        }
        else
        {
            dr_ = dr;
        }
        // This switch covers a different set of cases than the step mapping. Returns, unresolvable
        // references and system functions get keys. Data items, columns, actions, sections,
        // XmlPort elements, labels, menu nodes and request pages or forms fall to ValueNone.
        switch (dr_.Tag)
        {
            case SemanticAnalysis.DeclarationReference.Tags.VariableDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.VariableDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.VariableDeclarationReference)dr_;
                    Vallavan.Syntax.TypedIdentifier t = declRef.item1;
                    // The key is the identifier's name with its start index, via positionKey. For
                    // example, a variable Total declared at index 120 gives (Total, 120).
                    return positionKey(t.Identifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.ParameterDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ParameterDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ParameterDeclarationReference)dr_;
                    Vallavan.Syntax.TypedIdentifier t = declRef.item1;
                    return positionKey(t.Identifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.ReturnDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ReturnDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ReturnDeclarationReference)dr_;
                    Vallavan.Syntax.TypedIdentifier t = declRef.item;
                    // A return value's TypedIdentifier sits in item. Unlike in the step mapping,
                    // it yields a key here.
                    return positionKey(t.Identifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.FieldDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FieldDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FieldDeclarationReference)dr_;
                    Vallavan.Syntax.TypedIdentifier t = declRef.item;
                    return positionKey(t.Identifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.ProcedureDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference)dr_;
                    // Procedures hold a bare Identifier, which is passed straight to positionKey.
                    return positionKey(declRef.item);
                }

            case SemanticAnalysis.DeclarationReference.Tags.PropertyDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PropertyDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PropertyDeclarationReference)dr_;
                    Vallavan.Syntax.TypedIdentifier t = declRef.item;
                    return positionKey(t.Identifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.TriggerDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.TriggerDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.TriggerDeclarationReference)dr_;
                    Vallavan.Syntax.Identifier trigId1 = declRef.item2;
                    // As in the step mapping, a trigger is identified by item2.
                    return positionKey(trigId1);
                }

            case SemanticAnalysis.DeclarationReference.Tags.KeyDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.KeyDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.KeyDeclarationReference)dr_;
                    Vallavan.Syntax.Identifier keyId1 = declRef.item;
                    return positionKey(keyId1);
                }

            case SemanticAnalysis.DeclarationReference.Tags.UnresolvableReference:
                {
                    SemanticAnalysis.DeclarationReference.UnresolvableReference declRef = (SemanticAnalysis.DeclarationReference.UnresolvableReference)dr_;
                    // An unresolvable reference still gets a key from its item1 identifier, even
                    // though it has no path step.
                    Vallavan.Syntax.Identifier nId = declRef.item1;
                    return positionKey(nId);
                }

            case SemanticAnalysis.DeclarationReference.Tags.FormControlDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FormControlDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FormControlDeclarationReference)dr_;
                    SemanticAnalysis.FormControlNode fcn = declRef.item;
                    // Controls key on their NameIdentifier, not on the raw path segment used for
                    // their step.
                    return positionKey(fcn.NameIdentifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.PageControlDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PageControlDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PageControlDeclarationReference)dr_;
                    SemanticAnalysis.PageControlNode pcn = declRef.item;
                    return positionKey(pcn.NameIdentifier);
                }

            case SemanticAnalysis.DeclarationReference.Tags.SystemFunctionDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.SystemFunctionDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.SystemFunctionDeclarationReference)dr_;
                    // A built-in function has no source position; its key is its name at index 0.
                    BuiltInFunctionDefinition fn = declRef.item1;
                    return FSharpValueOption<(string, int)>.NewValueSome((fn.Name, 0));
                }

            case SemanticAnalysis.DeclarationReference.Tags.EventDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.EventDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.EventDeclarationReference)dr_;
                    Vallavan.Syntax.Identifier evId1 = declRef.item2;
                    // An event keys on its own identifier (item2), not on the item1 identifier
                    // that declSteps turns into a Variable step.
                    return positionKey(evId1);
                }

            case SemanticAnalysis.DeclarationReference.Tags.PropertyStepDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.PropertyStepDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.PropertyStepDeclarationReference)dr_;
                    Vallavan.Syntax.Property p1 = declRef.item;
                    // A property step keys on the identifier extracted from its Property node,
                    // matching the segment it gets as a step.
                    return positionKey(Vallavan.Syntax.Extensions.SyntaxExtensions.GetIdentifier(p1));
                }

            case SemanticAnalysis.DeclarationReference.Tags.FieldGroupDeclarationReference:
                {
                    SemanticAnalysis.DeclarationReference.FieldGroupDeclarationReference declRef = (SemanticAnalysis.DeclarationReference.FieldGroupDeclarationReference)dr_;
                    Vallavan.Syntax.Identifier gnId1 = declRef.item;
                    return positionKey(gnId1);
                }

            default:
                // Reference kinds that are not listed above have no source identifier to key on.
                return FSharpValueOption<(string, int)>.ValueNone;
        }
    }

    /// <summary>The identifier's name and its start index in the source.</summary>
    internal static FSharpValueOption<(string, int)> positionKey(Vallavan.Syntax.Identifier id) =>
        FSharpValueOption<(string, int)>.NewValueSome((id.Name, id.Position.StartIndex));

    /// <summary>
    /// The kind-tagged member steps of a local path; None for an empty path.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>> memberStepsOf(Vallavan.Syntax.PrismPath localPath)
    {
        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.PrismPathStep> fullItems = localPath.Steps;
        // An F# list's TailOrNull is null only for the empty list. A path with one step has an
        // empty but non-null tail, so it still proceeds.
        if (fullItems.TailOrNull == null)
        {
            return null;
        }
        else
        {
            // The full step list, together with an empty starting list, is handed to rl, and its
            // result is returned unchanged.
            return PrismPathResolution.rl(Microsoft.FSharp.Collections.FSharpList<Tuple<Vallavan.Syntax.PrismPathStepKind, string>>.Empty, fullItems);
        }
    }
}
