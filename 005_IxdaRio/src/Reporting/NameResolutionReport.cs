using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting
{
  [CompilationMapping(SourceConstructFlags.Module)]
  [RequireQualifiedAccess]
  public static partial class NameResolutionReport
  {
    /// <summary>
    /// Builds the full set of combiners used to fold a source tree into name-resolution results.
    /// Every node kind from statements to .NET references is covered. All groups share the same
    /// type arguments: NodePath and IEnumerable&lt;NameResolutionResult&gt;. A group built with
    /// different type arguments would not fit the outer Combiners constructor. Each call returns a
    /// new set of combiners, and the only state held among them is the shared empty sequence.
    /// </summary>
    internal static Combiners<NodePath, IEnumerable<NameResolutionResult>> NameResolutionCombiners (Guid moduleId, int objectSymbol)
    {
      // Every constant, empty and initial combiner below gets this one empty sequence, so a leaf
      // node or a node kind with nothing to report adds no entries. The empty sequence is
      // immutable, so sharing a single instance across all the groups cannot leak results from one
      // node into another. Any change to what counts as "no result" only needs to be made here.
      var env = SeqModule.Empty<NameResolutionResult>();
      // The statement combiners are matched to constructor parameters by position only. Many slots
      // take functions of the same shape, so swapping two neighbouring entries still compiles but
      // sends a node kind to the wrong folder. When adding or moving an entry, check it against
      // the parameter list of StmtCombiners rather than the names here. The EmptyNodeResult,
      // EmptyExpressionResult and EmptyStatementResult slots make blocks, missing expressions and
      // empty statements contribute nothing of their own.
      var stmt = new StmtCombiners<NodePath, IEnumerable<NameResolutionResult>>(
        StatementBlockFolder.Instance,
        new EmptyNodeResult(env),
        StatementPositionFolder.Instance,
        AssignmentFolder.Instance,
        ExpressionFolder.Instance,
        ExpressionThenStatementsMerger.Instance,
        ExpressionPositionFolder.Instance,
        SelectCaseFolder.Instance,
        CaseListFolder.Instance,
        new EmptyExpressionResult(env),
        DoStatementFolder.Instance,
        new EmptyStatementResult(env),
        SingleStatementFolder.Instance,
        ExpressionStatementConcatenator.Instance,
        StatementThenExpressionMerger.Instance,
        ForLoopFolderFactory.Instance,
        DoLoopFolder.Instance,
        ExitStatementFolder.Instance,
        new ConstantPositionResultFunc(env),
        ExpressionPositionSelector.Instance,
        new ConstantPositionedResolver(env),
        CallStatementFolder.FoldedResultSelectorInstance);
      // The expression group follows the same positional rule. Each Append entry concatenates the
      // results of a node's children, for example identifier paths, binary operands, conditional
      // branches and expression sequences. Each Constant resolver returns the shared empty
      // sequence for leaves such as strings, text, labels, integers and bare positions. Because of
      // this, only the appending entries decide which children's results reach the report.
      // Replacing an appender with a constant entry silently drops a whole subtree.
      var exp = new ExpCombiners<NodePath, IEnumerable<NameResolutionResult>>(
        new ConstantPathResolver(env),
        AppendIdentifierPaths.AppendIdentifierPathsInstance,
        AppendExpressionPaths.AppendExpressionPathsInstance,
        new ConstantIdentifierResolver(env),
        AppendIdentifierAndQualifiedName.AppendIdentifierAndQualifiedNameInstance,
        new ConstantNameResolver(env),
        ExpressionResultSelector.ExpressionResultSelectorInstance,
        IdentifierExpressionSelector.IdentifierExpressionSelectorInstance,
        new ConstantDeclarationResolver(env),
        new ConstantDeclarationLookup(env),
        new ConstantPositionResolver(env),
        new ConstantIntResolver(env),
        UnaryExpressionFolder.UnaryOperatorResultSelectorInstance,
        AppendBinaryOperands.AppendBinaryOperandsInstance,
        AppendConditionalBranches.AppendConditionalBranchesInstance,
        AppendExpressionPair.AppendExpressionPairInstance,
        AppendExpressionSequence.AppendExpressionSequenceInstance,
        new ConstantStringResolver(env),
        new ConstantTextResolver(env),
        new ConstantLabelResolver(env),
        new ConstantPositionOnlyResolver(env));
      // The code group covers declarations: variables, parameters, procedures, events, annotations
      // and type definitions. LocalScopeFolder, EmptyProcedureResult and
      // DeclarationResultAccumulator are the entries here that take the empty sequence as their
      // starting value. The others only combine what their children produce. The same positional
      // matching applies, so the order must follow the CodeCombiners parameters.
      var code = new CodeCombiners<NodePath, IEnumerable<NameResolutionResult>>(
        new ConstantPathOnlyResolver(env),
        AppendVariableDeclarations.AppendVariableDeclarationsInstance,
        CombinedResultFactory.Instance,
        AccessModifierFolder.Instance,
        VariableDeclarationListFolder.Instance,
        new ConstantResultFunc(env),
        ParameterDeclarationFolder.Instance,
        ParameterEvaluationFolder.Instance,
        new LocalScopeFolder(env),
        OptionalNameFolder.Instance,
        ProcedureDeclarationFolder.Instance,
        new EmptyProcedureResult(env),
        ProcedureDeclarationPairFolder.Instance,
        ProcedureBodyCombiner.Instance,
        AnnotationParameterAppender.Instance,
        new DefaultResultFunc(env),
        EventDeclarationFolder.Instance,
        EventSignatureFolder.Default,
        new DeclarationResultAccumulator(env),
        QualifiedNameResultSelector.Default,
        TypeArgumentFolder.Default,
        KeyValueResultAppender.Default,
        TypeDefinitionFolder.Default,
        new ConstantTypeResult(env),
        IdentifierExpressionFolder.Default,
        AnnotationFolder.Default);
      // The statement, expression and code groups are built first because they are independent of
      // one another. They are then passed whole into the outer set, while the property, page,
      // report, table, query, XML port, enum, .NET and object groups are built inline in the order
      // Combiners expects. Within each inline group, entries constructed with the empty sequence
      // are the starting or leaf values. The Instance, Default and named-instance entries carry no
      // state and only append or select child results. The object group comes last in this list
      // and covers whole objects, including pages, page extensions, data sets, field groups,
      // queries, XML ports, enums and assembly properties.
      return new Combiners<NodePath, IEnumerable<NameResolutionResult>>(
        stmt,
        exp,
        code,
        new PropertyCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          new EmptyPropertyResult(env),
          PermissionFolder.Default,
          new PermissionInfoFolder(env),
          new InitialPathResult(env),
          PropertyPairFolder.Default,
          new PropertyIdentifierConstant(env),
          new PropertyStringConstant(env),
          new PropertyStringTextFolder(env),
          new PropertyStringListConstant(env),
          new PropertyLabelClosure(env),
          new IdentifierEqualsFolder(env),
          new PropertyIdentifierEqualsConstant(env),
          new ConstantFromQualifiedNames(env),
          new ConstantFromInt(env),
          new ConstantFromBool(env),
          new ConstantFromObjectReference(env),
          new ConstantFromObjectReferences(env),
          PermissionFoldResult.Instance,
          ExpressionFoldFactory.Instance,
          ExpressionFoldFactoryAlt.Instance,
          PropertyTableRelationFolder.Instance,
          PropertyViewFolder.Instance,
          OrderByFoldResult.Instance,
          ConditionFoldResult.Instance,
          CalcFormulaFoldResult.Instance,
          IdentifierListFoldResult.Instance,
          IdentifierFoldResult.Instance,
          ProcedureMemberFolder.Instance,
          PropertyFoldResult.Instance,
          TableRelationAppender.Instance,
          ConditionListFolder.Instance,
          ConditionFolder.Instance,
          ConditionExpressionFolder.Instance,
          ExpressionResult.Instance,
          FilterExpressionResultSelector.Instance,
          ExpressionLeafResult.Instance,
          OperatorOperandResult.Instance,
          ExpressionOnlyFolder.Instance,
          BinaryExpressionAppender.Instance,
          BinaryFilterExpressionAppender.Instance,
          FieldFilterFolder.Instance,
          IdentifierPairAppender.Instance,
          new CalcFormulaFolder(env),
          OrderByAppender.Instance,
          SortDirectionFolder.Instance,
          SortedFieldFolder.Instance),
        new PageCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          new EmptyPageResult(env),
          PageControlAppender.Instance,
          ConcretePageControlFolder.Instance,
          PageControlPositionFolder.Instance,
          PageControlPropertyFolder.Instance,
          ExpressionPropertyAppender.Instance,
          PageControlNameFolder.Instance,
          PageControlAliasFolder.Instance,
          PageControlObjectFolder.Instance,
          PageControlReferenceFolder.Instance,
          PageGroupFolder.Instance,
          new EmptyPageAreaResult(env),
          PageControlAreaFolder.Instance,
          PageControlPropertyMerge.Instance,
          new EmptyPageActionResult(env),
          PageActionFolder.Instance,
          IdentifierPropertyPassthrough.Instance,
          new IdentifierResolutionConstant(env),
          PageActionPropertyFolder.Instance,
          IdentifierFoldedPropertyMerge.Instance,
          IdentifierPropertyResult.Instance,
          PageActionLabelFolder.Instance,
          PageActionValueFolder.Instance,
          ConcretePageActionFolder.Instance,
          new EmptyPageAreaListResult(env),
          PageActionAreaFolder.Instance,
          PageActionPropertyMerge.Instance,
          OptionalLayoutMerge.Instance,
          AppendResultsFolder.Instance,
          PageActionAreaFolder2.Instance,
          PageControlAreaFolder2.Instance,
          PageExtensionTupleListFolder.Instance,
          PageBodyFolder.Instance,
          ExtensionBindingFactory.Instance,
          ConcreteControlChangeFolder.Instance,
          ControlChangePositionFolder.Instance,
          ControlPropertyFolder.Instance,
          ControlNamesFolder.Instance,
          new ConstantResultFunction(env),
          ControlChangeAppender.Instance,
          ControlChangeResult.Instance,
          ConcreteActionChangeFolder.Instance,
          ActionChangePositionFolder.Instance,
          ActionPropertyFolder.Instance,
          ActionChangeNamesFolder.Instance,
          new ConstantResultsA(env),
          ActionChangeAppender.Instance,
          ActionChangeResult.Instance,
          ConcreteViewChangeFolder.Instance,
          OptionalIdentifierViewAppender.Instance,
          IdentifierPropertyJoin.Instance,
          OptionalIdentifierListAppender.Instance,
          new ConstantResultsB(env),
          ViewChangeAppender.Instance,
          ViewChangeResult.Instance),
        new ReportCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          ReportDataItemsFolder.Instance,
          new ConstantResultsC(env),
          ReportDataItemsAppender.Instance,
          ReportDataItemFolder.Instance,
          new ConstantResultsD(env),
          ReportColumnsAppender.Instance,
          AccessResolverFactory.Instance,
          new ContextualInitialResolver(env),
          DataItemElementCombiner.Instance,
          ReportElementFolder.Instance,
          ReportLayoutFolder.Instance,
          new EmptyReportLayoutResult(env),
          ReportLayoutCombiner.Instance,
          PropertyResultSelector.Instance,
          ReportLabelFolder.Instance,
          new EmptyReportLabelResult(env),
          ReportLabelCombiner.Instance,
          new LabelResolution(env),
          new IdentifierListResolution(env),
          IdentifierColumnsCombiner.Instance,
          IdentifierDataItemsCombiner.Instance,
          IdentifierPropertyCombiner.Instance,
          new ElementInitialResolver(env),
          DataSetChangeCombiner.Instance,
          ConcreteDataSetChangeFolder.Instance),
        new TableCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          new DataItemInitialResolver(env),
          KeyCombiner.Instance,
          FieldsResolverFactory.Instance,
          KeyFolder.Instance,
          FieldFolder.Instance,
          FieldSpecFolder.Instance,
          FieldNameFolder.Instance,
          FieldPairFolder.Instance,
          new ConstantResultClosure(env),
          FieldGroupAppender.Instance,
          FieldAccessBuilder.Instance,
          FieldGroupModificationFolder.Instance,
          FieldGroupResult.Instance),
        new QueryCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          QueryElementFolder.Instance,
          new EmptyQueryResult(env),
          QueryElementAppender.Instance,
          AbstractQueryElementSelector.Instance,
          ObjectReferenceAppender.Instance,
          FieldOptionAppender.Instance,
          IdentifierFieldAppender.Instance),
        new XmlPortCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          XmlPortNodeFolder.Instance,
          new EmptyXmlPortResult(env),
          AppendXmlPortResults.AppendXmlPortInstance,
          AbstractXmlPortFolder.AbstractXmlPortInstance,
          AppendXmlAndPropertyResults.AppendXmlAndPropertyInstance,
          AppendXmlAndPropertyByName.AppendXmlAndPropertyByNameInstance,
          PositionResolverFactory.PositionResolverFactoryInstance,
          PropertyOnlyResolver.PropertyOnlyResolverInstance,
          ExpressionAndPropertyResolver.ExpressionAndPropertyResolverInstance),
        new EnumCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          new EmptyEnumResult(env),
          EnumValueFolder.EnumValueResultAppenderInstance,
          EnumValueIndexFolder.PropertyResultSelectorInstance),
        new DotNetCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          new EmptyDotNetResult(env),
          AssemblyResultAppender.AssemblyResultAppenderInstance,
          DotNetTypeNameFolder.PropertyAndTypeResultAppenderInstance,
          new EmptyDotNetTypeResult(env),
          DotNetTypeDeclarationFolder.TypeDeclarationResultAppenderInstance,
          DotNetPropertyFolder.ExpressionAliasResolverFactoryInstance),
        new ObjectCombiners<NodePath, IEnumerable<NameResolutionResult>>(
          ObjectPropertyFolder.PropertyAndCallableResultAppenderInstance,
          ObjectReferenceResolverFactory.ObjectReferenceResolverFactoryInstance,
          ObjectProcedureFolder.AppendInstance,
          InterfaceResultSelector.ResultInstance,
          ObjectPageFolder.CreateInstance,
          PropertyBlockSelector.SelectInstance,
          ExtensionFolderFactory.CreateInstance,
          PositionResolver.CreateInstance,
          MergePageExtensionResults.Instance,
          ObjectNameFolder.Instance,
          ObjectDataSetFolder.Instance,
          ObjectDataSetChangeFolder.Instance,
          ObjectDataSetChangesFolder.Instance,
          ObjectDataSetChangeRefFolder.Instance,
          FieldGroupClosureFactory.Instance,
          ObjectFieldKeysFolder.Instance,
          ObjectFieldGroupsFolder.Instance,
          ObjectQueryFolder.Instance,
          ObjectQueryElementsFolder.Instance,
          ObjectXmlPortFolder.Instance,
          ObjectXmlPortSchemaFolder.Instance,
          ObjectProcedureEventFolder.Instance,
          ObjectNamedProcedureFolder.Instance,
          EnumCombiner.Instance,
          EnumValueBinder.Instance,
          ObjectEnumReferenceFolder.Instance,
          ObjectStringFolder.Instance,
          ObjectRefPropertyResolution.Instance,
          ObjectIndexFolder.Instance,
          ObjectIndexReferenceFolder.Instance,
          NamedPropertyResolution.Instance,
          DotNetAssemblyPropertyFolder.Instance,
          AssemblyResolutionSelector.Instance));
    }
  }
}
