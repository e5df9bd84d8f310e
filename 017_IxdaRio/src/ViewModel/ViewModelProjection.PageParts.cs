/*
 * Turns index nodes for request pages, page control and action areas, view and control changes,
 * report and query parts and XmlPort field attributes into editor view models. Each builder
 * follows the same sequence. It narrows the context to the node's path, creates the view model,
 * globalizes a declaration link and registers it with the session, projects child lists in source
 * order, then calls Snapshot. Some node kinds are not built here: the builder hands them to the
 * context's GetOrAddProjectionCache together with a projection object. Move changes are attached
 * by the Apply helpers, which read the owner's Link and therefore run after that link is set.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
namespace IxdaRio.ViewModel{
  public static partial class ViewModelProjection{
    /// <summary>
    /// Builds a request page view model, projecting its members in a fixed order: properties,
    /// control areas, action areas, triggers, variables, procedures.
    /// </summary>
    public static RequestPageViewModel ProjectRequestPage(ProjectionContextViewModel context, RequestPageIndexNode<NodePath> node) {
      // Narrows the context to the node's own path so links and child projections resolve relative
      // to this page rather than the caller.
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
      ObsoleteState obsoleteState = global::Vallavan.Index.IndexExtensions.GetObsoleteState<NodePath>((IMetaContainerIndexNode<NodePath>)node);
      bool enabled;
      FSharpOption<bool> val = global::Vallavan.Index.IndexExtensions.TryFindBooleanProperty<NodePath>((IMetaContainerIndexNode<NodePath>)node, "Enabled");
      // An F# None option is null at runtime, so a page with no Enabled property counts as
      // enabled; only an explicit false disables it.
      enabled = ((val == null) ? true : val.Value);
      RequestPageViewModel reqPage = new RequestPageViewModel(projectionContextViewModel, enabled, obsoleteState);
      // The link is globalized through the narrowed context, so it is qualified by the defining
      // object rather than being a bare keyword-based link.
      Link val2 = projectionContextViewModel.Globalize(Link.NewRequestPageLink(node.KeywordId));
      DeclarationLinkViewModel link = new DeclarationLinkViewModel(projectionContextViewModel, val2);
      // Registers the view model under its link with the session, so navigation by that link can
      // reach this page model.
      projectionContextViewModel.Session.RegisterLink(val2, reqPage);
      reqPage.Link = link;
      // Children are projected with this derived context, while the page's own link above uses the
      // narrower context without it.
      ProjectionContextViewModel projectionContext = projectionContextViewModel.StopInheritVisualizeExtensionImport;
      FSharpList<PropertyIndexNode<NodePath>> val3 = ((IMetaContainerIndexNode<NodePath>)node).Properties;
      // Walks the F# list by hand: the empty list's TailOrNull is null, so the loop stops there,
      // and each pass reads the head before moving to the tail. For a list [a; b] it adds a then b
      // and ends on the empty list. An empty list adds nothing. The same pattern is used for every
      // child list in this file.
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val3.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val3.HeadOrDefault;
        reqPage.AddProperty(ViewModelProjection.ProjectProperty(projectionContext, headOrDefault, SyntaxView.Active));
        val3 = tailOrNull;
        tailOrNull = val3.TailOrNull;
      }
      // Control areas go through ProjectPageControlArea, which also attaches any applied move
      // changes to each area.
      FSharpList<PageControlAreaIndexNode<NodePath>> controlAreas = node.ControlAreas;
      FSharpList<PageControlAreaIndexNode<NodePath>> tailOrNull2 = controlAreas.TailOrNull;
      while (tailOrNull2 != null) {
        PageControlAreaIndexNode<NodePath> headOrDefault2 = controlAreas.HeadOrDefault;
        reqPage.AddControlArea(ViewModelProjection.ProjectPageControlArea(projectionContext, headOrDefault2));
        controlAreas = tailOrNull2;
        tailOrNull2 = controlAreas.TailOrNull;
      }
      FSharpList<PageActionAreaIndexNode<NodePath>> actionAreas = node.ActionAreas;
      FSharpList<PageActionAreaIndexNode<NodePath>> tailOrNull3 = actionAreas.TailOrNull;
      while (tailOrNull3 != null) {
        PageActionAreaIndexNode<NodePath> headOrDefault3 = actionAreas.HeadOrDefault;
        reqPage.AddActionArea(ViewModelProjection.ProjectPageActionArea(projectionContext, headOrDefault3));
        actionAreas = tailOrNull3;
        tailOrNull3 = actionAreas.TailOrNull;
      }
      FSharpList<TriggerIndexNode<NodePath>> triggers = node.Triggers;
      FSharpList<TriggerIndexNode<NodePath>> tailOrNull4 = triggers.TailOrNull;
      while (tailOrNull4 != null) {
        TriggerIndexNode<NodePath> headOrDefault4 = triggers.HeadOrDefault;
        reqPage.AddTrigger(ViewModelProjection.ProjectTrigger(projectionContext, headOrDefault4));
        triggers = tailOrNull4;
        tailOrNull4 = triggers.TailOrNull;
      }
      FSharpList<VariableIndexNode<NodePath>> variables = node.Variables;
      FSharpList<VariableIndexNode<NodePath>> tailOrNull5 = variables.TailOrNull;
      while (tailOrNull5 != null) {
        VariableIndexNode<NodePath> headOrDefault5 = variables.HeadOrDefault;
        reqPage.AddVariable(ViewModelProjection.ProjectVariable(projectionContext, headOrDefault5));
        variables = tailOrNull5;
        tailOrNull5 = variables.TailOrNull;
      }
      FSharpList<ProcedureIndexNode<NodePath>> procedures = node.Procedures;
      FSharpList<ProcedureIndexNode<NodePath>> tailOrNull6 = procedures.TailOrNull;
      while (tailOrNull6 != null) {
        ProcedureIndexNode<NodePath> headOrDefault6 = procedures.HeadOrDefault;
        reqPage.AddProcedure(ViewModelProjection.ProjectProcedure(projectionContext, headOrDefault6));
        procedures = tailOrNull6;
        tailOrNull6 = procedures.TailOrNull;
      }
      // Snapshot runs only after every child has been added, so the recorded state includes the
      // complete member set.
      reqPage.Snapshot();
      return reqPage;
    }
    /// <summary>
    /// Unlike most builders here, this passes the caller's context unchanged; any path narrowing is
    /// up to PageControlProjection.
    /// </summary>
    public static PageControlViewModel ProjectPageControl(ProjectionContextViewModel context, PageControlIndexNode<NodePath> node) {
      return context.GetOrAddProjectionCache<PageControlViewModel>(node, new PageControlProjection(context, node));
    }
    /// <summary>
    /// Attaches move changes recorded against a page control to its view model; change kinds other
    /// than Move are skipped.
    /// </summary>
    public static void ApplyPageControlChanges(PageControlViewModel @this, ProjectionContextViewModel context, PageControlIndexNode<NodePath> node) {
      // The option's Value is read without a check, so the node must be an
      // AbstractPageControlIndexNode.
      IEnumerable<PageControlChangeIndexNode<NodePath>> value = node.TryCastAs<AbstractPageControlIndexNode<NodePath>>().Value.AppliedChanges;
      foreach (PageControlChangeIndexNode<NodePath> item in value) {
        if (item is PageControlChangeIndexNode<NodePath>.Move) {
          // ProjectControlChange goes through the projection cache, and the cast assumes that a
          // Move change projects to a MoveControlChangeViewModel.
          MoveControlChangeViewModel val = (MoveControlChangeViewModel)ViewModelProjection.ProjectControlChange(context, item);
          // Reads @this.Link, so the owner's link must already be assigned; ProjectPageControlArea
          // sets it before calling here.
          val.AppliedSourceLink = @this.Link;
          @this.AddAppliedMove(new AppliedMoveControlChangeViewModel(context, val));
        }
      }
    }
    /// <summary>
    /// Builds a control area, its properties and its controls, and then its applied move changes.
    /// </summary>
    public static PageControlAreaViewModel ProjectPageControlArea(ProjectionContextViewModel context, PageControlAreaIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      // The declaration reference names the area by identifier with a null second argument. It is
      // then globalized with the module and object of the defining object, so two areas with equal
      // names in different objects get different references.
      DeclarationReference val = DeclarationReference.NewPageControlDeclarationReference(new PageControlNode(((AbstractDeclarationIndexNode<NodePath>)node).Identifier, null)).Globalize(projectionContextViewModel.DefinedInObject.Module, projectionContextViewModel.DefinedInObject.Object);
      PageControlAreaViewModel controlArea = new PageControlAreaViewModel(projectionContextViewModel, val, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier);
      // ValueNone marks this as a link to the area itself rather than to a nested identifier.
      Link val2 = projectionContextViewModel.Globalize(Link.NewPageControlLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier, FSharpValueOption<Identifier>.ValueNone));
      DeclarationLinkViewModel link = new DeclarationLinkViewModel(projectionContextViewModel, val2);
      projectionContextViewModel.Session.RegisterLink(val2, controlArea);
      controlArea.Link = link;
      FSharpList<PropertyIndexNode<NodePath>> val3 = ((IMetaContainerIndexNode<NodePath>)node).Properties;
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val3.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val3.HeadOrDefault;
        controlArea.AddProperty(ViewModelProjection.ProjectProperty(projectionContextViewModel, headOrDefault, SyntaxView.Active));
        val3 = tailOrNull;
        tailOrNull = val3.TailOrNull;
      }
      // Each control is projected with ProjectPageControl, which hands the node to the context's
      // GetOrAddProjectionCache.
      FSharpList<PageControlIndexNode<NodePath>> controls = node.Controls;
      FSharpList<PageControlIndexNode<NodePath>> tailOrNull2 = controls.TailOrNull;
      while (tailOrNull2 != null) {
        PageControlIndexNode<NodePath> headOrDefault2 = controls.HeadOrDefault;
        controlArea.AddControl(ViewModelProjection.ProjectPageControl(projectionContextViewModel, headOrDefault2));
        controls = tailOrNull2;
        tailOrNull2 = controls.TailOrNull;
      }
      // The area node is wrapped as a page control with NewArea so the shared move-change helper
      // can cast it to the abstract control node it reads changes from.
      ViewModelProjection.ApplyPageControlChanges(controlArea, projectionContextViewModel, PageControlIndexNode<NodePath>.NewArea(node));
      // Snapshot comes after the applied moves are added, so they are part of the recorded state.
      controlArea.Snapshot();
      return controlArea;
    }
    /// <summary>
    /// Change projection is handed to the context cache together with a closure object that builds
    /// the view model.
    /// </summary>
    public static ControlChangeViewModel ProjectControlChange(ProjectionContextViewModel context, PageControlChangeIndexNode<NodePath> node) {
      return context.GetOrAddProjectionCache<ControlChangeViewModel>(node, new ProjectPageControlChangeClosure(context, node));
    }
    /// <summary>
    /// Handled like control changes, but for page view changes and with a separate closure type.
    /// </summary>
    public static ViewChangeViewModel ProjectViewChange(ProjectionContextViewModel context, PageViewChangeIndexNode<NodePath> node) {
      return context.GetOrAddProjectionCache<ViewChangeViewModel>(node, new ProjectPageViewChangeClosure(context, node));
    }
    /// <summary>
    /// Builds a view model for a view move change and links it by identifier.
    /// </summary>
    public static MoveViewChangeViewModel ProjectMoveViewChange(ProjectionContextViewModel context, MoveViewChangeIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
      MoveViewChangeViewModel moveViewChange = new MoveViewChangeViewModel(projectionContextViewModel, node.Identifier, node.Positioning, node.Identifiers);
      Identifier identifier;
      FSharpOption<Identifier> nodeIdentifier = node.Identifier;
      Identifier keywordId = node.KeywordId;
      // The link uses the change's own identifier when there is one, and otherwise falls back to
      // its keyword identifier. For example, a change with Identifier = None and KeywordId k is
      // linked as NewPageViewChangeLink(k).
      identifier = ((nodeIdentifier == null) ? keywordId : nodeIdentifier.Value);
      Link val = projectionContextViewModel.Globalize(Link.NewPageViewChangeLink(identifier));
      DeclarationLinkViewModel link = new DeclarationLinkViewModel(projectionContextViewModel, val);
      projectionContextViewModel.Session.RegisterLink(val, moveViewChange);
      moveViewChange.Link = link;
      // This node has no child lists, so Snapshot follows right after the link is registered.
      moveViewChange.Snapshot();
      return moveViewChange;
    }
    /// <summary>
    /// Mirrors ApplyPageControlChanges for actions. The node must cast to
    /// AbstractPageActionIndexNode, only Move changes are attached, and the owner's Link must
    /// already be set.
    /// </summary>
    public static void ApplyPageActionChanges(BasePageActionViewModel @this, ProjectionContextViewModel context, PageActionIndexNode<NodePath> node) {
      IEnumerable<PageActionChangeIndexNode<NodePath>> value = node.TryCastAs<AbstractPageActionIndexNode<NodePath>>().Value.AppliedChanges;
      foreach (PageActionChangeIndexNode<NodePath> item in value) {
        if (item is PageActionChangeIndexNode<NodePath>.Move) {
          MoveActionChangeViewModel val = (MoveActionChangeViewModel)ViewModelProjection.ProjectActionChange(context, item);
          val.AppliedSourceLink = @this.Link;
          @this.AddAppliedMove(new AppliedMoveActionChangeViewModel(context, val));
        }
      }
    }
    /// <summary>
    /// Action projection is handed to the context cache; the closure decides which
    /// BasePageActionViewModel subtype to build.
    /// </summary>
    public static BasePageActionViewModel ProjectPageAction(ProjectionContextViewModel context, PageActionIndexNode<NodePath> node) {
      return context.GetOrAddProjectionCache<BasePageActionViewModel>(node, new ProjectPageActionClosure(context, node));
    }
    /// <summary>
    /// The context is narrowed before the cache call, so both the lookup and the closure use the
    /// view's own path.
    /// </summary>
    public static PageViewViewModel ProjectPageView(ProjectionContextViewModel context, PageViewIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      return projectionContextViewModel.GetOrAddProjectionCache<PageViewViewModel>(node, new ProjectPageViewClosure(node, projectionContextViewModel));
    }
    /// <summary>
    /// Report data items, layouts, labels and columns all follow this narrow-then-cache pattern.
    /// Each passes its own closure type, with the node first and the context second.
    /// </summary>
    public static ReportDataItemViewModel ProjectReportDataItem(ProjectionContextViewModel context, ReportDataItemIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      return projectionContextViewModel.GetOrAddProjectionCache<ReportDataItemViewModel>(node, new ProjectReportDataItemClosure(node, projectionContextViewModel));
    }
    public static ReportLayoutViewModel ProjectReportLayout(ProjectionContextViewModel context, ReportLayoutIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      return projectionContextViewModel.GetOrAddProjectionCache<ReportLayoutViewModel>(node, new ProjectReportLayoutClosure(node, projectionContextViewModel));
    }
    /// <summary>
    /// Wraps a translation entry in an F# function object that produces the UI element for a cell.
    /// T is the row type the caller's table uses.
    /// </summary>
    internal static FSharpFunc<T, UIElement> RenderTranslation<T>(IdentifierEqualsString translation) {
      return new TranslationIdentifierCell<T>(translation);
    }
    public static ReportLabelViewModel ProjectReportLabel(ProjectionContextViewModel context, ReportLabelIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      return projectionContextViewModel.GetOrAddProjectionCache<ReportLabelViewModel>(node, new ProjectReportLabelClosure(node, projectionContextViewModel));
    }
    public static ReportColumnViewModel ProjectReportColumn(ProjectionContextViewModel context, ReportColumnIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      return projectionContextViewModel.GetOrAddProjectionCache<ReportColumnViewModel>(node, new ProjectReportColumnClosure(node, projectionContextViewModel));
    }
    /// <summary>
    /// Builds a query data item and, through recursion, its nested data items, each one narrowed to
    /// its own node path.
    /// </summary>
    public static QueryDataItemViewModel ProjectQueryDataItem(ProjectionContextViewModel context, QueryDataItemIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      // The reference carries both the data item name and its table reference, then is globalized
      // by the defining module and object.
      DeclarationReference val = DeclarationReference.NewQueryDataItemDeclarationReference(FSharpOption<string>.Some(((AbstractDeclarationIndexNode<NodePath>)node).Identifier.Name), FSharpOption<ObjectReference>.Some(node.ObjectReference)).Globalize(projectionContextViewModel.DefinedInObject.Module, projectionContextViewModel.DefinedInObject.Object);
      QueryDataItemViewModel queryDataItem = new QueryDataItemViewModel(projectionContextViewModel, val, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier, node.ObjectReference);
      Link val2 = projectionContextViewModel.Globalize(Link.NewQueryDataItemLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier));
      projectionContextViewModel.Session.RegisterLink(val2, queryDataItem);
      queryDataItem.Link = new DeclarationLinkViewModel(projectionContextViewModel, val2);
      FSharpList<PropertyIndexNode<NodePath>> val3 = ((AbstractMetaContainerIndexNode<NodePath>)node).Properties;
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val3.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val3.HeadOrDefault;
        queryDataItem.AddProperty(ViewModelProjection.ProjectProperty(projectionContextViewModel, headOrDefault, SyntaxView.Active));
        val3 = tailOrNull;
        tailOrNull = val3.TailOrNull;
      }
      FSharpList<QueryColumnIndexNode<NodePath>> columns = node.Columns;
      FSharpList<QueryColumnIndexNode<NodePath>> tailOrNull2 = columns.TailOrNull;
      while (tailOrNull2 != null) {
        QueryColumnIndexNode<NodePath> headOrDefault2 = columns.HeadOrDefault;
        // Columns and filters receive this data item's table reference, so their view models
        // record which table their field belongs to.
        queryDataItem.AddColumn(ViewModelProjection.ProjectQueryColumn(projectionContextViewModel, node.ObjectReference, headOrDefault2));
        columns = tailOrNull2;
        tailOrNull2 = columns.TailOrNull;
      }
      FSharpList<QueryFilterIndexNode<NodePath>> filters = node.Filters;
      FSharpList<QueryFilterIndexNode<NodePath>> tailOrNull3 = filters.TailOrNull;
      while (tailOrNull3 != null) {
        QueryFilterIndexNode<NodePath> headOrDefault3 = filters.HeadOrDefault;
        queryDataItem.AddFilter(ViewModelProjection.ProjectQueryFilter(projectionContextViewModel, node.ObjectReference, headOrDefault3));
        filters = tailOrNull3;
        tailOrNull3 = filters.TailOrNull;
      }
      FSharpList<QueryDataItemIndexNode<NodePath>> dataItems = node.DataItems;
      FSharpList<QueryDataItemIndexNode<NodePath>> tailOrNull4 = dataItems.TailOrNull;
      while (tailOrNull4 != null) {
        QueryDataItemIndexNode<NodePath> headOrDefault4 = dataItems.HeadOrDefault;
        // Recursive call: a nested data item gets its own narrowed context, link and snapshot
        // before it is added to this parent.
        queryDataItem.AddDataItem(ViewModelProjection.ProjectQueryDataItem(projectionContextViewModel, headOrDefault4));
        dataItems = tailOrNull4;
        tailOrNull4 = dataItems.TailOrNull;
      }
      // Snapshot follows all four child lists, including fully projected nested data items.
      queryDataItem.Snapshot();
      return queryDataItem;
    }
    /// <summary>
    /// Builds a query column. The table reference comes from the enclosing data item, not from the
    /// column node.
    /// </summary>
    public static QueryColumnViewModel ProjectQueryColumn(ProjectionContextViewModel context, ObjectReference dataItemTable, QueryColumnIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      ObsoleteState obsoleteState = global::Vallavan.Index.IndexExtensions.GetObsoleteState<NodePath>((IMetaContainerIndexNode<NodePath>)node);
      bool enabled;
      FSharpOption<bool> val = global::Vallavan.Index.IndexExtensions.TryFindBooleanProperty<NodePath>((IMetaContainerIndexNode<NodePath>)node, "Enabled");
      // As with request pages, a missing Enabled property means enabled.
      enabled = ((val == null) ? true : val.Value);
      // The column reference pairs the column name with the data item's table, so columns with the
      // same name under different tables stay distinct.
      DeclarationReference val2 = DeclarationReference.NewQueryColumnDeclarationReference(FSharpOption<string>.Some(((AbstractDeclarationIndexNode<NodePath>)node).Identifier.Name), FSharpOption<ObjectReference>.Some(dataItemTable)).Globalize(projectionContextViewModel.DefinedInObject.Module, projectionContextViewModel.DefinedInObject.Object);
      QueryColumnViewModel queryColumn = new QueryColumnViewModel(projectionContextViewModel, val2, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier, dataItemTable, node.Field, enabled, obsoleteState);
      Link val3 = projectionContextViewModel.Globalize(Link.NewQueryColumnLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier));
      projectionContextViewModel.Session.RegisterLink(val3, queryColumn);
      // The link view model is assigned after registration here; the session entry and Link refer
      // to the same globalized link value.
      queryColumn.Link = new DeclarationLinkViewModel(projectionContextViewModel, val3);
      FSharpList<PropertyIndexNode<NodePath>> val4 = ((AbstractMetaContainerIndexNode<NodePath>)node).Properties;
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val4.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val4.HeadOrDefault;
        queryColumn.AddProperty(ViewModelProjection.ProjectProperty(projectionContextViewModel, headOrDefault, SyntaxView.Active));
        val4 = tailOrNull;
        tailOrNull = val4.TailOrNull;
      }
      queryColumn.Snapshot();
      return queryColumn;
    }
    /// <summary>
    /// Same shape as ProjectQueryColumn, differing in the reference kind and the link constructor.
    /// </summary>
    public static QueryFilterViewModel ProjectQueryFilter(ProjectionContextViewModel context, ObjectReference dataItemTable, QueryFilterIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      ObsoleteState obsoleteState = global::Vallavan.Index.IndexExtensions.GetObsoleteState<NodePath>((IMetaContainerIndexNode<NodePath>)node);
      bool enabled;
      FSharpOption<bool> val = global::Vallavan.Index.IndexExtensions.TryFindBooleanProperty<NodePath>((IMetaContainerIndexNode<NodePath>)node, "Enabled");
      enabled = ((val == null) ? true : val.Value);
      // A filter reference is built from the identifier alone; the table is passed to the view
      // model but is not part of the reference.
      DeclarationReference val2 = DeclarationReference.NewQueryFilterDeclarationReference(((AbstractDeclarationIndexNode<NodePath>)node).Identifier).Globalize(projectionContextViewModel.DefinedInObject.Module, projectionContextViewModel.DefinedInObject.Object);
      QueryFilterViewModel queryFilter = new QueryFilterViewModel(projectionContextViewModel, val2, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier, dataItemTable, node.Field, enabled, obsoleteState);
      Link val3 = projectionContextViewModel.Globalize(Link.NewQueryFilterLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier));
      projectionContextViewModel.Session.RegisterLink(val3, queryFilter);
      queryFilter.Link = new DeclarationLinkViewModel(projectionContextViewModel, val3);
      FSharpList<PropertyIndexNode<NodePath>> val4 = ((AbstractMetaContainerIndexNode<NodePath>)node).Properties;
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val4.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val4.HeadOrDefault;
        queryFilter.AddProperty(ViewModelProjection.ProjectProperty(projectionContextViewModel, headOrDefault, SyntaxView.Active));
        val4 = tailOrNull;
        tailOrNull = val4.TailOrNull;
      }
      queryFilter.Snapshot();
      return queryFilter;
    }
    /// <summary>
    /// Builds an XmlPort field attribute with its properties, its triggers and the code lines of
    /// its source expression.
    /// </summary>
    public static XmlPortFieldAttributeViewModel ProjectXmlPortFieldAttribute(ProjectionContextViewModel context, XmlPortFieldAttributeIndexNode<NodePath> node) {
      ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(((AbstractDeclarationIndexNode<NodePath>)node).Context);
      // The expression position is stored on the view model and is also used below as the starting
      // point for laying out the expression's code lines.
      XmlPortFieldAttributeViewModel xmlAttribute = new XmlPortFieldAttributeViewModel(projectionContextViewModel, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier, node.ExpressionPosition);
      Link val = projectionContextViewModel.Globalize(Link.NewXmlPortFieldAttributeLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier));
      projectionContextViewModel.Session.RegisterLink(val, xmlAttribute);
      xmlAttribute.Link = new DeclarationLinkViewModel(projectionContextViewModel, val);
      FSharpList<PropertyIndexNode<NodePath>> val2 = ((AbstractMetaContainerIndexNode<NodePath>)node).Properties;
      FSharpList<PropertyIndexNode<NodePath>> tailOrNull = val2.TailOrNull;
      while (tailOrNull != null) {
        PropertyIndexNode<NodePath> headOrDefault = val2.HeadOrDefault;
        xmlAttribute.AddProperty(ViewModelProjection.ProjectProperty(projectionContextViewModel, headOrDefault, SyntaxView.Active));
        val2 = tailOrNull;
        tailOrNull = val2.TailOrNull;
      }
      // Triggers are read through the container base type, and each is projected with the
      // attribute's narrowed context.
      FSharpList<TriggerIndexNode<NodePath>> triggers = ((AbstractContainerIndexNode<NodePath>)node).Triggers;
      FSharpList<TriggerIndexNode<NodePath>> tailOrNull2 = triggers.TailOrNull;
      while (tailOrNull2 != null) {
        TriggerIndexNode<NodePath> headOrDefault2 = triggers.HeadOrDefault;
        xmlAttribute.AddTrigger(ViewModelProjection.ProjectTrigger(projectionContextViewModel, headOrDefault2));
        triggers = tailOrNull2;
        tailOrNull2 = triggers.TailOrNull;
      }
      Vallavan.Syntax.Expression sourceExpression = node.SourceExpression;
      Position expressionPosition = node.ExpressionPosition;
      // Converts the source expression to code lines using the session, the expression's position
      // and the node's context. Context.Value is read without a check, so the node must carry a
      // context. The lines are gathered into an F# list before projection.
      FSharpList<CodeViewModels.CodeLine> codeLines = SeqModule.ToList<CodeViewModels.CodeLine>(CodeViewModels.Container.Expression2CodeLines(projectionContextViewModel.Session, expressionPosition, sourceExpression, ((AbstractDeclarationIndexNode<NodePath>)node).Context.Value, true));
      FSharpList<CodeViewModels.CodeLine> val3 = codeLines;
      FSharpList<CodeViewModels.CodeLine> tailOrNull3 = val3.TailOrNull;
      // Each code line is projected with false as its flag and added in order, so the displayed
      // lines follow the order returned by Expression2CodeLines.
      while (tailOrNull3 != null) {
        CodeViewModels.CodeLine headOrDefault3 = val3.HeadOrDefault;
        xmlAttribute.AddExpressionCodeLine(ViewModelProjection.ProjectCodeLine(projectionContextViewModel, headOrDefault3, false));
        val3 = tailOrNull3;
        tailOrNull3 = val3.TailOrNull;
      }
      // Snapshot runs after properties, triggers and expression lines have all been added.
      xmlAttribute.Snapshot();
      return xmlAttribute;
    }
  }
}
