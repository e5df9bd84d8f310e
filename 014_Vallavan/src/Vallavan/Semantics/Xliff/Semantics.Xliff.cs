/*
 * Turns the semantic model's node paths, declaration references and links into translation source
 * ids and feeds them into a TranslationIdBuilder. A source id pairs a TranslationNodeKind with a
 * name text. The TryGet functions do the mapping and return ValueNone whenever an element has no
 * translatable identity, such as a variable that is not of a record type or an object type with no
 * translation kind. The path walkers climb TryUp to the root and then emit on the way back down,
 * so ids come out from the outermost step to the innermost, and steps without an id are skipped.
 * The Append overloads are the entry points: for a path an optional contextualize flag picks the
 * whole chain or just the last step, while a declaration or a link adds at most one id.
 */
using Vallavan.Syntax.Xliff;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics.Xliff
{
  /// <summary>
  /// AutoOpen makes these functions visible to F# code as soon as the enclosing namespace is
  /// opened, without naming the module.
  /// </summary>
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class XliffSemanticExtensions
  {
    /// <summary>
    /// Maps an AL object declaration to its source id. The union case picks the
    /// TranslationNodeKind, and one of the case's items supplies the text. Most cases take the
    /// second item, while PageCustomization, Profile and ProfileExtension take the first.
    /// TryGetStepSourceId relies on this for ObjectStep, so an object at the top of a path becomes
    /// the first id of that path.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 0})]
    public static FSharpValueOption<TranslationNodeSourceId> TryGetObjectSourceId(Vallavan.Syntax.AlObject a)
    {
      switch (a)
      {
        case Vallavan.Syntax.AlObject.Codeunit codeunit:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Codeunit, codeunit.Item2));
        case Vallavan.Syntax.AlObject.Table table:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Table, table.Item2));
        case Vallavan.Syntax.AlObject.TableExtension tableExtension:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.TableExtension, tableExtension.Item2));
        case Vallavan.Syntax.AlObject.Page page:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Page, page.Item2));
        case Vallavan.Syntax.AlObject.PageExtension pageExtension:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.PageExtension, pageExtension.Item2));
        case Vallavan.Syntax.AlObject.PageCustomization pageCustomization:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.PageCustomization, pageCustomization.Item1));
        case Vallavan.Syntax.AlObject.Report report:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Report, report.Item2));
        case Vallavan.Syntax.AlObject.ReportExtension reportExtension:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportExtension, reportExtension.Item2));
        case Vallavan.Syntax.AlObject.Query query:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Query, query.Item2));
        case Vallavan.Syntax.AlObject.XmlPort xmlPort:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPort, xmlPort.Item2));
        case Vallavan.Syntax.AlObject.Enum enumObject:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Enum, enumObject.Item2));
        case Vallavan.Syntax.AlObject.EnumExtension enumExtension:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.EnumExtension, enumExtension.Item2));
        case Vallavan.Syntax.AlObject.Profile profile:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Profile, profile.Item1));
        case Vallavan.Syntax.AlObject.ProfileExtension profileExtension:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ProfileExtension, profileExtension.Item1));
        case Vallavan.Syntax.AlObject.PermissionSet permissionSet:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.PermissionSet, permissionSet.Item2));
        // Any AL object case not listed above yields ValueNone, so that object adds nothing to a
        // translation id and the path's ids start at its first mapped child.
        default:
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
      }
    }
    /// <summary>
    /// Answers whether a path step counts as a translation node, without building its id. An object
    /// step qualifies when its object type has a translation node kind. Variable and parameter
    /// steps qualify only when declared with a record type, and a view change step only when its
    /// change carries a view identifier. The long list of structural steps always qualifies, and
    /// every other step never does.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 0})]
    public static bool IsTranslationNode(SemanticAnalysis.NodePath a)
    {
      switch (a)
      {
        case SemanticAnalysis.NodePath.ObjectStep objectStep:
        {
          // GetObjectType reads the object's type and TryObjectTypeToTranslationNodeKind maps it.
          // Only whether a kind exists matters here, and the kind itself is dropped.
          FSharpValueOption<TranslationNodeKind> kind = TranslationObjectType.TryObjectTypeToTranslationNodeKind(Vallavan.Syntax.Extensions.SyntaxExtensions.GetObjectType(objectStep.Item.Value));
          return kind.IsSome;
        }
        case SemanticAnalysis.NodePath.VariableStep variableStep:
          // The record-type test is the same one TryGetStepSourceId uses before it gives a
          // variable or parameter a NamedType id, so a non-record variable is neither a node nor
          // an id.
          return variableStep.Item.Value.Variable.Type.IsTypeRecord;
        case SemanticAnalysis.NodePath.ParameterStep parameterStep:
          return parameterStep.Item.Value.Parameter.Type.IsTypeRecord;
        case SemanticAnalysis.NodePath.ProcedureStep _:
        case SemanticAnalysis.NodePath.TriggerStep _:
        case SemanticAnalysis.NodePath.FieldStep _:
        case SemanticAnalysis.NodePath.FieldGroupStep _:
        case SemanticAnalysis.NodePath.PropertyStep _:
        // The request page step is matched through its IsRequestPageStep property rather than a
        // type pattern. No value is read from it, here or in TryGetStepSourceId.
        case { IsRequestPageStep: true }:
        case SemanticAnalysis.NodePath.ReportDataItemStep _:
        case SemanticAnalysis.NodePath.ReportColumnStep _:
        case SemanticAnalysis.NodePath.ReportLayoutStep _:
        case SemanticAnalysis.NodePath.ReportLabelStep _:
        case SemanticAnalysis.NodePath.ReportAddColumnsStep _:
        case SemanticAnalysis.NodePath.ReportAddDataItemsStep _:
        case SemanticAnalysis.NodePath.QueryColumnStep _:
        case SemanticAnalysis.NodePath.QueryFilterStep _:
        case SemanticAnalysis.NodePath.XmlPortTableElementStep _:
        case SemanticAnalysis.NodePath.XmlPortTextElementStep _:
        case SemanticAnalysis.NodePath.XmlPortTextAttributeStep _:
        case SemanticAnalysis.NodePath.XmlPortFieldElementStep _:
        case SemanticAnalysis.NodePath.XmlPortFieldAttributeStep _:
        case SemanticAnalysis.NodePath.PageControlStep _:
        case SemanticAnalysis.NodePath.PageControlAreaStep _:
        case SemanticAnalysis.NodePath.PageControlChangeStep _:
        case SemanticAnalysis.NodePath.PageActionStep _:
        case { IsPageActionRefStep: true }:
        case SemanticAnalysis.NodePath.PageActionAreaStep _:
        case SemanticAnalysis.NodePath.PageActionChangeStep _:
        case SemanticAnalysis.NodePath.PageViewStep _:
        case SemanticAnalysis.NodePath.EnumValueStep _:
          return true;
        case SemanticAnalysis.NodePath.PageViewChangeStep viewChangeStep:
        {
          // TryGetViewChangeIdentifier returns an F# option, whose None is null at run time, so
          // the null test asks whether the change names a view. A named change falls through the
          // empty branch to true, and an unnamed one returns false.
          if (Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetViewChangeIdentifier(viewChangeStep.Item.Value.Change) is not null)
          {
          }
          else
          {
            return false;
          }
          return true;
        }
        // Any NodePath case not listed here is not a translation node.
        default:
          return false;
      }
    }
    /// <summary>
    /// Gives the id that one path step contributes, or ValueNone when the step has no translatable
    /// identity. Each case fixes the kind, and the text is normally the name of the step's own
    /// identifier. Several steps share a kind: controls and control areas give Control, actions and
    /// action areas give Action, declared and added report columns give ReportColumn, and all five
    /// XmlPort steps give XmlPortNode. The path walkers call this on every step, and Append calls
    /// it on one step alone when contextualize is false.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 0})]
    public static FSharpValueOption<TranslationNodeSourceId> TryGetStepSourceId(SemanticAnalysis.NodePath a)
    {
      switch (a)
      {
        case SemanticAnalysis.NodePath.ObjectStep objectStep:
          // Object steps defer to TryGetObjectSourceId, so an object case with no mapping leaves
          // the path without an object id.
          return TryGetObjectSourceId(objectStep.Item.Value);
        case SemanticAnalysis.NodePath.VariableStep variableStep:
        {
          var variable = variableStep.Item.Value.Variable;
          // Only a record-typed variable yields an id. Its kind is NamedType and its text is the
          // variable's own identifier, not its type. For example, a variable Cust declared as a
          // record gives (NamedType, "Cust"). A variable of any other type gives ValueNone and is
          // skipped in a path.
          if (variable.Type.IsTypeRecord)
          {
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, variable.Identifier.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.NodePath.ParameterStep parameterStep:
        {
          var parameter = parameterStep.Item.Value.Parameter;
          if (parameter.Type.IsTypeRecord)
          {
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, parameter.Identifier.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.NodePath.ProcedureStep procedureStep:
          // Procedures and triggers share the Method kind. A procedure's name comes from
          // GetProcedureIdentifier, while a trigger's comes straight from its identifier.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, SemanticAnalysis.GetProcedureIdentifier(procedureStep.Item.Value).Name));
        case SemanticAnalysis.NodePath.TriggerStep triggerStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, triggerStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.FieldStep fieldStep:
          // The field's name is read from the third item of the step's value, the only case here
          // that takes an identifier by item position.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Field, fieldStep.Item.Value.Item3.Name));
        case SemanticAnalysis.NodePath.FieldGroupStep fieldGroupStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.FieldGroup, fieldGroupStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.PropertyStep propertyStep:
        {
          var property = propertyStep.Item.Value;
          // Only a label property yields an id, of Property kind, named by the first item of the
          // label's tuple. Any other property returns ValueNone, so it adds nothing to a path.
          if (property is Vallavan.Syntax.Property.LabelProperty labelProperty)
          {
            var id = labelProperty.Item.Item1;
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Property, id.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case { IsRequestPageStep: true }:
          // Every request page step gives the same fixed text, whatever report it belongs to.
          // Request page ids in different reports therefore differ only through the ids of the
          // steps above them in the path.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.RequestPage, "RequestOptionsPage"));
        case SemanticAnalysis.NodePath.ReportDataItemStep dataItemStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, dataItemStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.ReportColumnStep columnStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportColumn, columnStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.ReportLayoutStep layoutStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLayout, layoutStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.ReportLabelStep labelStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLabel, labelStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.ReportAddColumnsStep addColumnsStep:
          // Added columns and added data items take the same kinds as declared columns and data
          // items, ReportColumn and ReportDataItem, each named by its own identifier.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportColumn, addColumnsStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.ReportAddDataItemsStep addDataItemsStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, addDataItemsStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.QueryColumnStep queryColumnStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryColumn, queryColumnStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.QueryFilterStep queryFilterStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryFilter, queryFilterStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.XmlPortTableElementStep tableElementStep:
          // The XmlPort cases all give XmlPortNode. A table element is named by its Identifier,
          // and the text and field elements and attributes by the Name on the step's value.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, tableElementStep.Item.Value.Identifier.Name));
        case SemanticAnalysis.NodePath.XmlPortTextElementStep textElementStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textElementStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.XmlPortTextAttributeStep textAttributeStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textAttributeStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.XmlPortFieldElementStep fieldElementStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldElementStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.XmlPortFieldAttributeStep fieldAttributeStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldAttributeStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.PageControlStep controlStep:
        {
          // A control is named through GetControlIdentifier on the control itself, while a control
          // area just below uses the Name on the step's value. Both give Control.
          var controlIdentifier = Vallavan.Syntax.Extensions.SyntaxExtensions.GetControlIdentifier(controlStep.Item.Value.Control);
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, controlIdentifier.Name));
        }
        case SemanticAnalysis.NodePath.PageControlAreaStep controlAreaStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, controlAreaStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.PageControlChangeStep controlChangeStep:
        {
          // A control change gives a Change id named by GetControlChangeIdentifier. An action
          // change below gives the same Change kind.
          var changeIdentifier = Vallavan.Syntax.Extensions.SyntaxExtensions.GetControlChangeIdentifier(controlChangeStep.Item.Value.Change);
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Change, changeIdentifier.Name));
        }
        case SemanticAnalysis.NodePath.PageActionStep actionStep:
        {
          var actionIdentifier = Vallavan.Syntax.Extensions.SyntaxExtensions.GetActionIdentifier(actionStep.Item.Value.Action);
          // Actions mirror controls: GetActionIdentifier names an action, and an action area uses
          // its own Name, both with the Action kind.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, actionIdentifier.Name));
        }
        case SemanticAnalysis.NodePath.PageActionAreaStep actionAreaStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, actionAreaStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.PageActionChangeStep actionChangeStep:
        {
          var changeIdentifier = Vallavan.Syntax.Extensions.SyntaxExtensions.GetActionChangeIdentifier(actionChangeStep.Item.Value.Change);
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Change, changeIdentifier.Name));
        }
        case SemanticAnalysis.NodePath.PageViewStep viewStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, viewStep.Item.Value.Name));
        case SemanticAnalysis.NodePath.PageViewChangeStep viewChangeStep:
        {
          // As in IsTranslationNode, a null option means the view change has no identifier, and
          // the step then gives ValueNone. Otherwise the identifier's Name becomes a View id, the
          // same kind a PageViewStep gives.
          var viewIdentifier = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetViewChangeIdentifier(viewChangeStep.Item.Value.Change);
          if ((object)viewIdentifier is not null)
          {
          }
          else
          {
            return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
          }
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, viewIdentifier.Value.Name));
        }
        case SemanticAnalysis.NodePath.EnumValueStep enumValueStep:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.EnumValue, enumValueStep.Item.Value.Name));
        // Unlisted steps give no id, and both path walkers simply skip them.
        default:
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
      }
    }
    /// <summary>
    /// Gathers the ids of a whole path into resultBuilder, from the root down to cursor. It
    /// recurses to the parent before handling cursor itself, so the outermost id is added first,
    /// and the recursion is as deep as the path is long. For example, a path of object, field and
    /// label property leaves the builder holding the object's id, then the field's, then the
    /// label's. A non-record variable step in between would add nothing.
    /// </summary>
    internal static void CollectSourceIds(ImmutableArray<TranslationNodeSourceId>.Builder resultBuilder, SemanticAnalysis.NodePath cursor)
    {
      {
        // TryUp is None at the root, which has no parent; that stops the recursion.
        var matchValue = cursor.TryUp;
        if (matchValue != null)
        {
          CollectSourceIds(resultBuilder, matchValue.Value);
        }
      }
      {
        // Tag 1 is ValueSome. On ValueNone this step is skipped without breaking the chain, so ids
        // of deeper steps still land in order after the earlier ones.
        FSharpValueOption<TranslationNodeSourceId> matchValue = TryGetStepSourceId(cursor);
        if (matchValue.Tag != 1)
        {
        }
        else
        {
          TranslationNodeSourceId nodeSourceId = matchValue.Item;
          resultBuilder.Add(nodeSourceId);
        }
      }
    }
    /// <summary>
    /// Gives the id of the declaration that a reference points at, with no path around it.
    /// Variables, parameters and return values follow the same record-type rule as path steps and
    /// yield NamedType. Object and external references resolve through the local
    /// TryGetQualifiedObjectSourceId, and every other case maps to one fixed kind named by its
    /// identifier. Data items, report columns and query columns hold only an optional name and give
    /// ValueNone when it is absent.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 0})]
    public static FSharpValueOption<TranslationNodeSourceId> TryGetDeclarationSourceId(SemanticAnalysis.DeclarationReference a)
    {
      switch (a)
      {
        case SemanticAnalysis.DeclarationReference.ParameterDeclarationReference parameter:
        {
          var typedIdentifier = parameter.Item1;
          if (typedIdentifier.Type.IsTypeRecord)
          {
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, typedIdentifier.Identifier.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.DeclarationReference.ReturnDeclarationReference returnValue:
        {
          // A return value follows the parameter rule: a NamedType id named after the return
          // identifier, only when its type is a record type.
          var typedIdentifier = returnValue.Item;
          if (typedIdentifier.Type.IsTypeRecord)
          {
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, typedIdentifier.Identifier.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.DeclarationReference.VariableDeclarationReference variable:
        {
          var typedIdentifier = variable.Item1;
          if (typedIdentifier.Type.IsTypeRecord)
          {
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, typedIdentifier.Identifier.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference procedure:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, procedure.Item.Name));
        // A field declaration yields a Field id whatever the field's type, as the field step and
        // link do.
        case SemanticAnalysis.DeclarationReference.FieldDeclarationReference field:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Field, field.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.FieldGroupModificationDeclarationReference fieldGroupModification:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.FieldGroup, fieldGroupModification.Item.Name));
        case SemanticAnalysis.DeclarationReference.FieldGroupDeclarationReference fieldGroup:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.FieldGroup, fieldGroup.Item.Name));
        case SemanticAnalysis.DeclarationReference.PropertyDeclarationReference property:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Property, property.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.TriggerDeclarationReference trigger:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, trigger.Item2.Name));
        case SemanticAnalysis.DeclarationReference.PageControlDeclarationReference control:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, control.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.PageControlChangeDeclarationReference controlChange:
          // A control change declaration gives Control, the same kind as a plain control
          // declaration, named by the identifier the reference holds.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, controlChange.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.PageActionDeclarationReference action:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, action.Item.Name));
        case SemanticAnalysis.DeclarationReference.PageActionChangeDeclarationReference actionChange:
        {
          var node = actionChange.Item;
          // An action change can point at an action area, which gives ValueNone. Any other node is
          // cast to Action and gives an Action id with that action's name.
          if (node is SemanticAnalysis.PageActionOrAreaNode.Area)
          {
          }
          else
          {
            var actionNode = (SemanticAnalysis.PageActionOrAreaNode.Action)node;
            return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, actionNode.Item.Name));
          }
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        case SemanticAnalysis.DeclarationReference.PageViewDeclarationReference view:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, view.Item.Name));
        case SemanticAnalysis.DeclarationReference.PageViewChangeDeclarationReference viewChange:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, viewChange.Item.Name));
        case SemanticAnalysis.DeclarationReference.RequestPageDeclarationReference requestPage:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.RequestPage, requestPage.Item.Name));
        case SemanticAnalysis.DeclarationReference.ReportDataItemDeclarationReference dataItem:
          // The data item's name is an F# option here. Null (None) gives ValueNone, and otherwise
          // its value is the id text. Report columns and query columns below follow the same rule.
          return dataItem.Item == null ? FSharpValueOption<TranslationNodeSourceId>.ValueNone : FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, dataItem.Item.Value));
        case SemanticAnalysis.DeclarationReference.ReportColumnDeclarationReference column:
          return column.Item == null ? FSharpValueOption<TranslationNodeSourceId>.ValueNone : FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportColumn, column.Item.Value));
        case SemanticAnalysis.DeclarationReference.ReportLayoutDeclarationReference layout:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLayout, layout.Item.Name));
        case SemanticAnalysis.DeclarationReference.ReportLabelDeclarationReference label:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLabel, label.Item.Name));
        case SemanticAnalysis.DeclarationReference.ReportAddColumnsDeclarationReference addColumns:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportColumn, addColumns.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.ReportAddDataItemsDeclarationReference addDataItems:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, addDataItems.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.QueryColumnDeclarationReference queryColumn:
          return queryColumn.Item == null ? FSharpValueOption<TranslationNodeSourceId>.ValueNone : FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryColumn, queryColumn.Item.Value));
        case SemanticAnalysis.DeclarationReference.QueryFilterDeclarationReference queryFilter:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryFilter, queryFilter.Item.Name));
        case SemanticAnalysis.DeclarationReference.XmlPortTableElementDeclarationReference tableElement:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, tableElement.Item.Identifier.Name));
        case SemanticAnalysis.DeclarationReference.XmlPortTextAttributeDeclarationReference textAttribute:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textAttribute.Item.Name));
        case SemanticAnalysis.DeclarationReference.XmlPortFieldElementDeclarationReference fieldElement:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldElement.Item.Name));
        case SemanticAnalysis.DeclarationReference.XmlPortFieldAttributeDeclarationReference fieldAttribute:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldAttribute.Item.Name));
        case SemanticAnalysis.DeclarationReference.XmlPortTextElementDeclarationReference textElement:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textElement.Item.Name));
        case SemanticAnalysis.DeclarationReference.EnumValueDeclarationReference enumValue:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.EnumValue, enumValue.Item.Name));
        case SemanticAnalysis.DeclarationReference.ObjectReference objectReference:
          // Local and external object references both resolve through
          // TryGetQualifiedObjectSourceId; for an external reference the object is its first item.
          return TryGetQualifiedObjectSourceId(objectReference.Item);
        case SemanticAnalysis.DeclarationReference.ExternalReference externalReference:
          return TryGetQualifiedObjectSourceId(externalReference.Item1);
        default:
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
      }

      // Builds an object id from a qualified reference. It needs both a qualified name and an
      // object type with a translation kind, and returns ValueNone if either is missing. The id
      // text is the last identifier of the name, so leading qualifiers are dropped: a name made of
      // identifiers A, B and C gives C.
      FSharpValueOption<TranslationNodeSourceId> TryGetQualifiedObjectSourceId(Vallavan.Workspace.QualifiedObjectReference qualifiedReference)
      {
        var qualifiedName = Vallavan.Syntax.ReferenceExtensions.TryGetQualifiedName(qualifiedReference.Object.Reference);
        // Without a qualified name there is no text for the id, so the reference yields no id
        // before its type is even looked at.
        if (qualifiedName.Tag != 1)
        {
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        // The object type must also map to a translation kind; a type without one gives ValueNone
        // even when the name is present.
        var kind = TranslationObjectType.TryObjectTypeToTranslationNodeKind(qualifiedReference.Object.Type);
        if (kind.Tag != 1)
        {
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
        }
        var identifiers = qualifiedName.Item.Identifiers;
        return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(kind.Item, identifiers[identifiers.Length - 1].Name));
      }
    }
    /// <summary>
    /// Gives the id for a resolved link, reusing the kinds of the step and declaration mappings.
    /// Unlike those, variable and parameter links yield NamedType with no record-type check.
    /// Property, control, action and report column links take the name from their
    /// declarationIdentifier field, and most others from their item. External object and reference
    /// links go through the object's qualified name and type, and give ValueNone when either has no
    /// mapping.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 0})]
    public static FSharpValueOption<TranslationNodeSourceId> TryGetLinkSourceId(SemanticAnalysis.Link a)
    {
      switch (a)
      {
        case SemanticAnalysis.Link.FieldLink fieldLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Field, fieldLink.Item.Name));
        case SemanticAnalysis.Link.FieldModificationLink fieldModificationLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Field, fieldModificationLink.Item.Name));
        case SemanticAnalysis.Link.FieldGroupLink fieldGroupLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.FieldGroup, fieldGroupLink.Item.Name));
        case SemanticAnalysis.Link.FieldGroupModificationLink fieldGroupModificationLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.FieldGroup, fieldGroupModificationLink.Item.Name));
        case SemanticAnalysis.Link.TriggerLink triggerLink:
          // Trigger and procedure links both give Method, named by the link's first item.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, triggerLink.Item1.Name));
        case SemanticAnalysis.Link.VariableLink variableLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, variableLink.Item.Name));
        case SemanticAnalysis.Link.ProcedureLink procedureLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Method, procedureLink.Item1.Name));
        case SemanticAnalysis.Link.ParameterLink parameterLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.NamedType, parameterLink.Item.Name));
        case SemanticAnalysis.Link.EnumValueLink enumValueLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.EnumValue, enumValueLink.Item.Name));
        case SemanticAnalysis.Link.PropertyLink propertyLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Property, propertyLink.declarationIdentifier.Name));
        case SemanticAnalysis.Link.PageControlLink controlLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, controlLink.declarationIdentifier.Name));
        case SemanticAnalysis.Link.PageControlChangeLink controlChangeLink:
          // A control change link gives Control, and an action change link gives Action, rather
          // than the Change kind that a change step gives in TryGetStepSourceId.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Control, controlChangeLink.Item.Name));
        case SemanticAnalysis.Link.PageActionLink actionLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, actionLink.declarationIdentifier.Name));
        case SemanticAnalysis.Link.PageActionChangeLink actionChangeLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.Action, actionChangeLink.Item.Name));
        case SemanticAnalysis.Link.PageViewLink viewLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, viewLink.Item.Name));
        case SemanticAnalysis.Link.PageViewChangeLink viewChangeLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.View, viewChangeLink.Item.Name));
        case SemanticAnalysis.Link.RequestPageLink requestPageLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.RequestPage, requestPageLink.Item.Name));
        case SemanticAnalysis.Link.ReportDataItemLink dataItemLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, dataItemLink.Item.Name));
        case SemanticAnalysis.Link.ReportLayoutLink layoutLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLayout, layoutLink.Item.Name));
        case SemanticAnalysis.Link.ReportLabelLink labelLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportLabel, labelLink.Item.Name));
        case SemanticAnalysis.Link.ReportColumnLink columnLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportColumn, columnLink.declarationIdentifier.Name));
        case SemanticAnalysis.Link.ReportAddDataItemsLink addDataItemsLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.ReportDataItem, addDataItemsLink.Item.Name));
        case SemanticAnalysis.Link.QueryColumnLink queryColumnLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryColumn, queryColumnLink.Item.Name));
        case SemanticAnalysis.Link.QueryFilterLink queryFilterLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.QueryFilter, queryFilterLink.Item.Name));
        case SemanticAnalysis.Link.XmlPortTextAttributeLink textAttributeLink:
          // Every XmlPort link, attribute or element, text or field or table, shares the
          // XmlPortNode kind, so only the name tells them apart within one id.
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textAttributeLink.Item.Name));
        case SemanticAnalysis.Link.XmlPortTextElementLink textElementLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, textElementLink.Item.Name));
        case SemanticAnalysis.Link.XmlPortFieldAttributeLink fieldAttributeLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldAttributeLink.Item.Name));
        case SemanticAnalysis.Link.XmlPortFieldElementLink fieldElementLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, fieldElementLink.Item.Name));
        case SemanticAnalysis.Link.XmlPortTableElementLink tableElementLink:
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(TranslationNodeKind.XmlPortNode, tableElementLink.Item.Name));
        case SemanticAnalysis.Link.ExternalObjectLink externalObjectLink:
        {
          var objectReference = externalObjectLink.objectRef.Object;
          var kind = TranslationObjectType.TryObjectTypeToTranslationNodeKind(objectReference.Type);
          // Here the kind is checked before the name. A missing kind or a missing qualified name
          // each gives ValueNone, so both must be present for an id.
          if (!(kind.Tag == 1))
          {
            return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
          }
          // As in TryGetQualifiedObjectSourceId, an object referenced by id has no qualified name and no id.
          var qualifiedName = Vallavan.Syntax.ReferenceExtensions.TryGetQualifiedName(objectReference.Reference);
          if (qualifiedName.Tag != 1)
          {
            return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
          }
          // The last identifier of the qualified name is the id text, and earlier parts of the
          // name are dropped.
          var identifiers = qualifiedName.Item.Identifiers;
          var identifier = identifiers[identifiers.Length - 1];
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(kind.Item, identifier.Name));
        }
        case SemanticAnalysis.Link.ExternalReferenceLink externalReferenceLink:
        {
          // The object sits one level deeper here, under Item.Object.Object. From there the checks
          // match the ExternalObjectLink case.
          var objectReference = externalReferenceLink.Item.Object.Object;
          var kind = TranslationObjectType.TryObjectTypeToTranslationNodeKind(objectReference.Type);
          if (!(kind.Tag == 1))
          {
            return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
          }
          // Same check of the qualified name as in the ExternalObjectLink case.
          var qualifiedName = Vallavan.Syntax.ReferenceExtensions.TryGetQualifiedName(objectReference.Reference);
          if (qualifiedName.Tag != 1)
          {
            return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
          }
          var identifiers = qualifiedName.Item.Identifiers;
          var identifier = identifiers[identifiers.Length - 1];
          return FSharpValueOption<TranslationNodeSourceId>.NewValueSome(new TranslationNodeSourceId(kind.Item, identifier.Name));
        }
        default:
          return FSharpValueOption<TranslationNodeSourceId>.ValueNone;
      }
    }
    /// <summary>
    /// Walks the same way as CollectSourceIds, but sends each id straight to the
    /// TranslationIdBuilder: first the parents through TryUp, then cursor's own id if it has one.
    /// The builder therefore receives the outermost step first, which is the contextual form Append
    /// uses by default.
    /// </summary>
    internal static void AppendPath(Vallavan.Syntax.Xliff.TranslationIdBuilder @this, SemanticAnalysis.NodePath cursor)
    {
      {
        // TryUp is null (None) at the root, which ends the recursion. The recursive call runs
        // before this step's own id is appended.
        var matchValue = cursor.TryUp;
        if (matchValue != null)
        {
          AppendPath(@this, matchValue.Value);
        }
      }
      {
        FSharpValueOption<TranslationNodeSourceId> matchValue = TryGetStepSourceId(cursor);
        if (matchValue.Tag != 1)
        {
        }
        else
        {
          TranslationNodeSourceId nodeSourceId = matchValue.Item;
          @this.Append(nodeSourceId);
        }
      }
    }
    /// <summary>
    /// Adds a node's id to the builder. contextualize is an F# optional argument: omitted (null) or
    /// true adds the whole path through AppendPath, and only an explicit false adds just the node's
    /// own step id. For example, for a field under a table, false adds only the field id, while
    /// omitting the flag adds the table id and then the field id.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 2})]
    public static void Append(Vallavan.Syntax.Xliff.TranslationIdBuilder @this, SemanticAnalysis.NodePath ctx, [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<bool> contextualize)
    {
      // Both null and Some true take the else branch, so the full path is the default.
      if (contextualize is not null && !contextualize.Value)
      {
        // With contextualize false, a step with no id of its own, such as a non-label property or
        // a non-record variable, leaves the builder unchanged.
        FSharpValueOption<TranslationNodeSourceId> matchValue = TryGetStepSourceId(ctx);
        if (matchValue.Tag != 1)
        {
        }
        else
        {
          TranslationNodeSourceId nodeSourceId = matchValue.Item;
          @this.Append(nodeSourceId);
        }
      }
      else
      {
        AppendPath(@this, ctx);
      }
    }
    /// <summary>
    /// Fills the builder with the translation id of an element's path: the whole path from its
    /// object down unless contextualize is an explicit false (then only the element's own id).
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1, 1})]
    public static void FillTranslationId(Vallavan.Syntax.Xliff.TranslationIdBuilder builder, SemanticAnalysis.NodePath element, Microsoft.FSharp.Core.FSharpOption<bool> contextualize) =>
      Append(builder, element, contextualize);

    /// <summary>Adds the id of a path step to the builder; see <see cref="FillTranslationId"/>.</summary>
    public static void Add(this Vallavan.Syntax.Xliff.TranslationIdBuilder builder, SemanticAnalysis.NodePath step, Microsoft.FSharp.Core.FSharpOption<bool> contextualize) =>
      Append(builder, step, contextualize);

    /// <summary>
    /// Adds the single id of the referenced declaration, with no path around it. A reference that
    /// maps to ValueNone leaves the builder unchanged.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1})]
    public static void Append(Vallavan.Syntax.Xliff.TranslationIdBuilder @this, SemanticAnalysis.DeclarationReference declRef)
    {
      FSharpValueOption<TranslationNodeSourceId> matchValue = TryGetDeclarationSourceId(declRef);
      if (matchValue.Tag != 1)
      {
      }
      else
      {
        TranslationNodeSourceId nodeSourceId = matchValue.Item;
        @this.Append(nodeSourceId);
      }
    }
    /// <summary>
    /// Adds the single id that TryGetLinkSourceId gives for the link, or nothing when it gives
    /// ValueNone, for example for an external link whose object has no qualified name.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1})]
    public static void Append(Vallavan.Syntax.Xliff.TranslationIdBuilder @this, SemanticAnalysis.Link link)
    {
      FSharpValueOption<TranslationNodeSourceId> matchValue = TryGetLinkSourceId(link);
      if (matchValue.Tag != 1)
      {
      }
      else
      {
        TranslationNodeSourceId nodeSourceId = matchValue.Item;
        @this.Append(nodeSourceId);
      }
    }
  }
}
