/*
 * Turns a semantic node path into a linked chain of step view models, and resolves event
 * subscription details along the way. TryToStepViewModel maps a single path step to its view model
 * by the step's kind. TryToStepViewModelChain recurses to the top of the path first, then walks
 * back down, giving each mapped step a translation key and appending it beneath the previously
 * appended step through AppendUnderCurrent. The root and current references are threaded through
 * every call to hold the chain's state. Object steps can get a compilation-unit step inserted
 * above them unless the module is a package. TryToViewModel builds a short module, optional unit,
 * object chain straight from a qualified object reference, with no node path involved.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Semantics;
using Vallavan.Semantics.Xliff;

namespace IxdaRio.ViewModel {
  [RequireQualifiedAccess]
  public static partial class NodePathTranslation {
    /// <summary>
    /// Maps one path step to its view model. Returns null (F# `None`) for a procedure step whose
    /// node is not a `ProcedureDeclaration` and for any path kind not listed. Callers treat null as
    /// "nothing to show" for that step.
    /// </summary>
    /// <summary>
    /// The publisher and field of the [EventSubscriber] attribute (for the named event when the
    /// procedure has several) of the procedure at or above the path; null when there is none.
    /// </summary>
    static EventSubscriberReference EventSubscription(SemanticAnalysis.NodePath path, Identifier eventName) {
      // Walks upward via Up from the given step until IsTop is reached, so the top step itself is
      // never inspected. The search stops at the nearest enclosing procedure step, however deeply
      // the starting step is nested below it.
      for (var cursor = path; !cursor.IsTop; cursor = cursor.Up) {
        if (cursor is SemanticAnalysis.NodePath.ProcedureStep procedure) {
          // Remembers the first event subscriber attribute seen on the procedure, as a fallback
          // for when no attribute's event name matches the requested one.
          EventSubscriberReference first = null;
          foreach (var annotation in Vallavan.Syntax.Extensions.SyntaxExtensions.Annotations(procedure.Item.Node)) {
            var subscriber = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetEventSubscriber(annotation);
            // Annotations that are not event subscribers are skipped, so other attributes on the
            // same procedure do not affect the result.
            if (subscriber == null) continue;
            var reference = new EventSubscriberReference(subscriber.Value.ObjectReference, subscriber.Value.Field);
            // Event names are compared case-insensitively and the first match wins immediately.
            // Example: a procedure with subscribers for OnBeforeInsert and OnAfterModify, asked
            // for "onaftermodify", returns the second attribute's reference. Asked for "OnDelete",
            // it returns the first one through the fallback.
            if (string.Equals(subscriber.Value.Identifier.Name, eventName.Name, StringComparison.OrdinalIgnoreCase)) return reference;
            first ??= reference;
          }
          // The search ends at the nearest procedure step even when that procedure has no
          // subscriber attribute; in that case first is still null and outer procedures are not
          // consulted.
          return first;
        }
      }
      // No procedure step exists between the starting step and the top of the path.
      return null;
    }

    public static FSharpOption<NodePathStepViewModel> TryToStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath) {
      // The symbol index is only read by the Top case, to look up the module's publisher, name and
      // version.
      var index = workspace.SymbolIndex;

      // Each case unwraps step.Item.Node and hands the relevant parts to the matching view model
      // constructor. The full nodePath is passed only to view models whose constructors accept it.
      // Any kind without a case falls out of the switch to the null return at the end.
      switch (nodePath) {
        case SemanticAnalysis.NodePath.Top top: {
          var moduleId = top.Item.ModuleId;
          var definition = index.TryGetModule(moduleId);
          // An unindexed module still yields a module step that carries only its id, with
          // publisher, name and version all None, so the chain keeps its root.
          if (definition == null) {
            return FSharpOption<NodePathStepViewModel>.Some(new ModuleStepViewModel(workspace, moduleId, null, null, null));
          }

          var publisher = definition.Value.Publisher;
          var name      = definition.Value.Name;
          var version   = definition.Value.Version;

          return FSharpOption<NodePathStepViewModel>.Some(new ModuleStepViewModel(workspace, moduleId, FSharpOption<string>.Some(publisher), FSharpOption<string>.Some(name), FSharpOption<string>.Some(version)));
        }
        case SemanticAnalysis.NodePath.ObjectStep step: {
          var alObject = step.Item.Node;
          // The reference pairs the path's own ModuleId with the object's name reference, so the
          // object is qualified by the module the path belongs to.
          var qualifiedObjectReference = new QualifiedObjectReference(nodePath.ModuleId, alObject.NameReference);

          return FSharpOption<NodePathStepViewModel>.Some(new ObjectStepViewModel(workspace, qualifiedObjectReference));
        }
        case SemanticAnalysis.NodePath.VariableDeclarationsStep step: {
          // Of the declaration triple, only the visibility is shown; the other two parts are
          // discarded.
          var (visibility, _, _) = step.Item.Node.Item;
          return FSharpOption<NodePathStepViewModel>.Some(new VariableDeclarationsStepViewModel(workspace, visibility));
        }
        case SemanticAnalysis.NodePath.VariableStep step: {
          var variable = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new VariableStepViewModel(workspace, nodePath, variable.Scope, variable.TypedIdentifier));
        }
        case SemanticAnalysis.NodePath.ParameterStep step: {
          var parameter = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ParameterStepViewModel(workspace, nodePath, parameter.TypedIdentifier, parameter.Evaluation));
        }
        case SemanticAnalysis.NodePath.ProcedureStep step: {
          // Only ProcedureDefinition declarations produce a step. Any other procedure declaration
          // shape returns null, and the chain builder then skips this step entirely.
          if (step.Item.Node is ProcedureDeclaration.ProcedureDefinition declaration) {
            var (header, _, _) = declaration.Item;
            // The header is a six-part tuple. Only the scope, identifier and return type are
            // forwarded to the view model.
            var (_, scope, identifier, _, returnType, _) = header;
            return FSharpOption<NodePathStepViewModel>.Some(new ProcedureStepViewModel(workspace, nodePath, identifier, scope, returnType));
          }
          return null;
        }
        case SemanticAnalysis.NodePath.EventStep step: {
          var eventIdentifier = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new EventStepViewModel(workspace, eventIdentifier));
        }
        case SemanticAnalysis.NodePath.TypeDefinitionStep step: {
          var definition = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new TypeDefinitionStepViewModel(workspace, nodePath, definition));
        }
        case SemanticAnalysis.NodePath.DotStep step: {
          var dotExpression = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new DotStepViewModel(workspace, nodePath, dotExpression));
        }
        case SemanticAnalysis.NodePath.WithDoStep step: {
          var expression = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new WithDoStepViewModel(workspace, nodePath, expression));
        }
        case SemanticAnalysis.NodePath.AssignStep step: {
          var expression = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new AssignStepViewModel(workspace, nodePath, expression));
        }
        case SemanticAnalysis.NodePath.TriggerStep step: {
          var trigger = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new TriggerStepViewModel(workspace, trigger.Identifier));
        }
        case SemanticAnalysis.NodePath.ScopeStep step: {
          var scope = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ScopeStepViewModel(workspace, scope));
        }
        case SemanticAnalysis.NodePath.CallStep step: {
          var callExpression = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new CallStepViewModel(workspace, callExpression));
        }
        case SemanticAnalysis.NodePath.FieldStep step: {
          // All four parts of the field node are forwarded, together with nodePath.
          var (fieldIndex, flag, identifier, typeDefinition) = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new FieldStepViewModel(workspace, nodePath, fieldIndex, flag, identifier, typeDefinition));
        }
        case SemanticAnalysis.NodePath.FieldModificationStep step: {
          var identifier = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new FieldModificationStepViewModel(workspace, identifier));
        }
        case SemanticAnalysis.NodePath.KeyStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new KeyStepViewModel(workspace, node.Identifier, node.Fields));
        }
        case SemanticAnalysis.NodePath.FieldGroupStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new FieldGroupStepViewModel(workspace, node.Identifier, node.Fields));
        }
        case SemanticAnalysis.NodePath.FieldGroupModificationStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new FieldGroupModificationStepViewModel(workspace, node.Identifier, node.Fields));
        }
        case SemanticAnalysis.NodePath.RootPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new RootPropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.PropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.LinkPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new LinkPropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.CalcFormulaPropertyStep step: {
          var property = step.Item.Node;
          // Only the Property part of the calc formula node is passed on.
          return FSharpOption<NodePathStepViewModel>.Some(new CalcFormulaPropertyStepViewModel(workspace, property.Property));
        }
        case SemanticAnalysis.NodePath.ExpressionPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ExpressionPropertyStepViewModel(workspace, nodePath, property));
        }
        case SemanticAnalysis.NodePath.EnumLiteralPropertyStep step: {
          var literal = step.Item.Node;
          // The literal's property and its reference are passed as two separate arguments.
          return FSharpOption<NodePathStepViewModel>.Some(new EnumLiteralPropertyStepViewModel(workspace, literal.Property, literal.Reference));
        }
        case SemanticAnalysis.NodePath.PageFieldReferencePropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageFieldReferencePropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.OrderByPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new OrderByPropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.ViewPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ViewPropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.FieldListPropertyStep step: {
          var property = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new FieldListPropertyStepViewModel(workspace, property));
        }
        case SemanticAnalysis.NodePath.TableRelationStep step: {
          var relation = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new TableRelationStepViewModel(workspace, relation));
        }
        case SemanticAnalysis.NodePath.ConditionStep step: {
          var condition = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ConditionStepViewModel(workspace, condition));
        }
        case SemanticAnalysis.NodePath.RequestPageStep step: {
          var request = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new RequestPageStepViewModel(workspace, request.Keyword));
        }
        case SemanticAnalysis.NodePath.ReportDataItemStep step: {
          var dataItem = step.Item.Node;
          // The data item and its table reference are passed separately.
          return FSharpOption<NodePathStepViewModel>.Some(new ReportDataItemStepViewModel(workspace, dataItem.DataItem, dataItem.TableReference));
        }
        case SemanticAnalysis.NodePath.ReportColumnStep step: {
          var column = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ReportColumnStepViewModel(workspace, column));
        }
        case SemanticAnalysis.NodePath.ReportLayoutStep step: {
          var layout = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ReportLayoutStepViewModel(workspace, layout));
        }
        case SemanticAnalysis.NodePath.ReportLabelStep step: {
          var label = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ReportLabelStepViewModel(workspace, label));
        }
        case SemanticAnalysis.NodePath.ReportAddColumnsStep step: {
          var addColumns = step.Item.Node;
          // The anchor and table reference of the add-columns node are passed separately.
          return FSharpOption<NodePathStepViewModel>.Some(new ReportAddColumnsStepViewModel(workspace, addColumns.Anchor, addColumns.TableReference));
        }
        case SemanticAnalysis.NodePath.ReportAddDataItemsStep step: {
          var addDataItems = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ReportAddDataItemsStepViewModel(workspace, addDataItems));
        }
        case SemanticAnalysis.NodePath.ReportModifyElementStep step: {
          var modifyElement = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new ReportModifyDataItemStepViewModel(workspace, modifyElement));
        }
        case SemanticAnalysis.NodePath.QueryDataItemStep step: {
          var dataItem = step.Item.Node;
          // The data item's name and table reference are passed, not the whole node.
          return FSharpOption<NodePathStepViewModel>.Some(new QueryDataItemStepViewModel(workspace, dataItem.Name, dataItem.TableReference));
        }
        case SemanticAnalysis.NodePath.QueryColumnStep step: {
          var column = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new QueryColumnStepViewModel(workspace, column));
        }
        case SemanticAnalysis.NodePath.QueryFilterStep step: {
          var queryFilter = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new QueryFilterStepViewModel(workspace, queryFilter));
        }
        case SemanticAnalysis.NodePath.XmlPortTableElementStep step: {
          var element = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new XmlPortTableElementStepViewModel(workspace, element));
        }
        case SemanticAnalysis.NodePath.XmlPortTextElementStep step: {
          var element = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new XmlPortTextElementStepViewModel(workspace, element));
        }
        case SemanticAnalysis.NodePath.XmlPortTextAttributeStep step: {
          var attribute = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new XmlPortTextAttributeStepViewModel(workspace, attribute));
        }
        case SemanticAnalysis.NodePath.XmlPortFieldElementStep step: {
          var element = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new XmlPortFieldElementStepViewModel(workspace, element));
        }
        case SemanticAnalysis.NodePath.XmlPortFieldAttributeStep step: {
          var attribute = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new XmlPortFieldAttributeStepViewModel(workspace, attribute));
        }
        case SemanticAnalysis.NodePath.PageControlStep step: {
          var control = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageControlStepViewModel(workspace, control));
        }
        case SemanticAnalysis.NodePath.PageControlAreaStep step: {
          var area = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageControlAreaStepViewModel(workspace, area));
        }
        case SemanticAnalysis.NodePath.PageControlChangeStep step: {
          var change = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageControlChangeStepViewModel(workspace, change));
        }
        case SemanticAnalysis.NodePath.PageActionStep step: {
          var action = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageActionStepViewModel(workspace, action));
        }
        case SemanticAnalysis.NodePath.PageActionRefStep step: {
          var action = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageActionRefStepViewModel(workspace, action));
        }
        case SemanticAnalysis.NodePath.PageActionAreaStep step: {
          var area = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageActionAreaStepViewModel(workspace, area));
        }
        case SemanticAnalysis.NodePath.PageActionChangeStep step: {
          var change = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageActionChangeStepViewModel(workspace, change));
        }
        case SemanticAnalysis.NodePath.PageViewStep step: {
          var view = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageViewStepViewModel(workspace, view));
        }
        case SemanticAnalysis.NodePath.PageViewChangeStep step: {
          var change = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new PageViewChangeStepViewModel(workspace, change));
        }
        case SemanticAnalysis.NodePath.EnumValueStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new EnumValueStepViewModel(workspace, node));
        }
        case SemanticAnalysis.NodePath.DotNetAssemblyStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new DotNetAssemblyStepViewModel(workspace, node));
        }
        case SemanticAnalysis.NodePath.DotNetTypeStep step: {
          var node = step.Item.Node;
          return FSharpOption<NodePathStepViewModel>.Some(new DotNetTypeStepViewModel(workspace, node));
        }
        case SemanticAnalysis.NodePath.EventSubscriberStep step: {
          // The step names the subscribed event; what it subscribes to is read from the
          // [EventSubscriber] attribute of the procedure the step is in.
          var subscription = EventSubscription(step, step.Item.Node);
          if (subscription != null) {
            return FSharpOption<NodePathStepViewModel>.Some(new EventSubscriberStepViewModel(workspace, subscription));
          }
          // With no enclosing procedure, or no subscriber attribute on it, control leaves the
          // switch and the method returns null for this step.
          break;
        }
      }

      // Reached for path kinds without a case and for unresolved event subscribers.
      return null;
    }

    /// <summary>
    /// A module defined by a package manifest (not an app.json of a source folder) is a package.
    /// </summary>
    internal static bool isPackage(IAppWorkspace workspace, Guid moduleId) {
      // A module missing from the index, or one with no file type recorded, is treated as not a
      // package.
      var definition = workspace.SymbolIndex.TryGetModule(moduleId);
      return definition != null && definition.Value.FileType != null && definition.Value.FileType.Value.IsXml;
    }

    /// <summary>
    /// The first node appended becomes the root, and each later node becomes a child of current.
    /// Current then moves to the new node, so repeated calls build one nested line. Example:
    /// appending A, B, C in order gives root A, then A→B→C, with current ending at C.
    /// </summary>
    internal static void AppendUnderCurrent(ref FSharpOption<NodePathStepViewModel> root, ref FSharpOption<NodePathStepViewModel> current, NodePathStepViewModel node) {
      if (current != null) {
        current.Value.AddChild(node);
      } else {
        root = FSharpOption<NodePathStepViewModel>.Some(node);
      }
      current = FSharpOption<NodePathStepViewModel>.Some(node);
    }

    /// <summary>
    /// Recurses on TryUp before handling this step, so ancestors are appended first and the
    /// top-most mapped step becomes root. nodePath is the full path and supplies the module id and
    /// object symbol, while step is the part of it being processed at this level.
    /// </summary>
    internal static void TryToStepViewModelChain(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, bool isDeveloperMode, ref FSharpOption<NodePathStepViewModel> root, ref FSharpOption<NodePathStepViewModel> current, SemanticAnalysis.NodePath step) {
      var up = step.TryUp;
      if (up != null) {
        TryToStepViewModelChain(workspace, nodePath, isDeveloperMode, ref root, ref current, up.Value);
      }

      var result = TryToStepViewModel(workspace, step);
      // An unmapped step adds nothing and leaves current unchanged, so the next mapped descendant
      // attaches to the last appended ancestor instead.
      if (result == null) {
        return;
      }

      var node = result.Value;
      // Developer-centric steps are dropped outside developer mode, with the same effect on the
      // chain as an unmapped step.
      if (node.IsDeveloperCentric && !isDeveloperMode) {
        return;
      }

      // The full translation id creates more unique keys (less duplicates thus less translation effort).
      var builder = workspace.TranslationIdBuilderPool.Get();

      // The builder is borrowed from the workspace pool and always returned in the finally block,
      // even if building the id throws.
      try {
        // The builder is fed this step rather than the whole nodePath, so each node's key is
        // derived from the path up to that node.
        builder.Add(step, FSharpOption<bool>.Some(false));
        var translationId = builder.TryToString(true);
        // When no id can be produced, TranslationKey is left with whatever value the view model
        // already had.
        if (translationId.IsSome) {
          node.TranslationKey = translationId.Value;
        }
      } finally {
        workspace.TranslationIdBuilderPool.Return(builder);
      }

      // Only object steps can receive a compilation-unit step. The setting defaults to true when
      // it has not been stored.
      if (node is ObjectStepViewModel && PrismSettings.Instance.GetOrDefault<bool>(true, "ShowCompilationUnitInToolTips")) {
        // Package modules get no compilation-unit step, and the object is appended directly below
        // the previous step.
        if (isPackage(workspace, nodePath.ModuleId)) {
          AppendUnderCurrent(ref root, ref current, node);
          return;
        }

        // The unit is looked up from the object symbol of the full nodePath, not from the current
        // step.
        var compilationUnit = workspace.SymbolIndex.TryExactlyOneCompilationUnit(workspace.SymbolIndex.QualifiedObjectReference(nodePath.ObjectSymbol));
        if (compilationUnit != null) {
          // The unit step is appended first, so the object step becomes its child and sits one
          // level deeper than it otherwise would.
          var unitStep = new CompilationUnitStepViewModel(workspace, compilationUnit.Value);
          AppendUnderCurrent(ref root, ref current, unitStep);
        }

        // If no single compilation unit was found, the object step attaches directly to the
        // previous step.
        AppendUnderCurrent(ref root, ref current, node);
        return;
      }

      // All non-object steps, and object steps when the setting is off, are appended without any
      // extra step.
      AppendUnderCurrent(ref root, ref current, node);
    }

    public static FSharpOption<NodePathViewModel> TryToViewModel(IAppWorkspace workspace, QualifiedObjectReference qoref) {
      var definition = workspace.SymbolIndex.TryGetModule(qoref.Module);
      // Unlike the Top case of TryToStepViewModel, an unindexed module here yields no view model
      // at all.
      if (definition == null) {
        return null;
      }

      var module = definition.Value;
      // The module is known to be indexed at this point, so publisher, name and version are all
      // set.
      var moduleStep = new ModuleStepViewModel(workspace, module.Id, FSharpOption<string>.Some(module.Publisher), FSharpOption<string>.Some(module.Name), FSharpOption<string>.Some(module.Version));
      var compilationUnit = workspace.SymbolIndex.TryExactlyOneCompilationUnit(qoref);
      var objectStep = new ObjectStepViewModel(workspace, qoref);

      // A unit step is inserted under the same package rule the chain builder uses, but here the
      // tooltip setting is not consulted. The result is module→unit→object when a unit is found
      // and the module is not a package.
      if (compilationUnit != null && !isPackage(workspace, qoref.Module)) {
        var step = new CompilationUnitStepViewModel(workspace, compilationUnit.Value);
        moduleStep.AddChild(step);
        step.AddChild(objectStep);
        // The module step is the root of the result; the third argument is null.
        return FSharpOption<NodePathViewModel>.Some(new NodePathViewModel(workspace, moduleStep, null));
      }

      // Without a unit step, or for a package, the object hangs directly under the module.
      moduleStep.AddChild(objectStep);
      return FSharpOption<NodePathViewModel>.Some(new NodePathViewModel(workspace, moduleStep, null));
    }
  }
}
