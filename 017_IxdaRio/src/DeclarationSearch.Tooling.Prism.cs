/*
 * Searches one AL object's syntax tree by folding over it with a complete table of per-node
 * combiners, each producing a sequence of Link values. A default table is built first: slots
 * constructed with the shared empty sequence give nothing for their node kind, and the others use
 * the library's .Instance combiners. A copy of that table then differs in one place. The
 * variable-declaration slot becomes a CombineTextConstantDeclaration bound to the object's
 * qualified reference and a regex compiled from the caller's pattern. Folder.Search walks the
 * object from a top-level node path, with context built from the workspace symbol index, and its
 * result is returned as is.
 */
namespace IxdaRio;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Basis;
using Vallavan.Folder;
using System;
using System.Collections.Generic;
using static Vallavan.Semantics.SemanticAnalysis;

public static partial class DeclarationSearch
{
    /// <summary>
    /// Builds the combiner table, runs one fold over sourceObject and returns the Link sequence it
    /// yields. sourceModuleId is used both for the starting node path and for the qualified
    /// reference handed to the replacement combiner, so it should be the module that contains
    /// sourceObject. The index is read only through the node-path context builder. valuePattern
    /// goes straight to AlObjectPattern.Regex with no checks here, so an empty or null pattern
    /// behaves however that builder treats it. The method is static and keeps no state between
    /// calls; each call builds fresh tables.
    /// </summary>
    public static IEnumerable<Link> FindTextContantsForObject(Guid sourceModuleId, AlObject sourceObject, WorkspaceSymbolIndex index, string valuePattern)
    {
        // Starting path for the fold, the top-level case of NodePath keyed by the module id; it is
        // passed to Folder.Search as the initial path value.
        var nodePath = SemanticAnalysis.NodePath.NewTop(sourceModuleId);

        // Pairs the module id with the object's own NameReference. This value is not given to the
        // folder; only the replacement variable-declaration combiner receives it.
        var objectReference = new QualifiedObjectReference(sourceModuleId, sourceObject.NameReference);

        // The regex is built once, before the fold, so every declaration the fold reaches reuses
        // this one object instead of rebuilding it per node. The second argument is passed as null
        // and the third as an F# option holding true, as the F# signature takes an option rather
        // than a plain bool.
        var valuePatternRegex = AlObjectPattern.Regex(valuePattern, null, FSharpOption<bool>.Some(true));

        // One empty Link sequence shared as the fixed result of every slot constructed with it
        // below. A separate SeqModule.Empty is passed later as the fold's seed, so the two uses
        // don't depend on each other.
        var empty = SeqModule.Empty<Link>();

        // Default combiner table in twelve positional groups, in this order: statements,
        // expressions, code, properties, pages, reports, tables, queries, xmlports, enums, .NET,
        // objects. Every slot is filled explicitly. Slots built with empty return no links for
        // their node kind, such as text, integer, date, time, GUID and char literals, exit and
        // break statements, property flags and labels, and page action separators. The .Instance
        // slots decide how child results are merged. This table is never passed to the folder
        // itself; it serves only as the source of the groups copied below.
        var defaultCombiners = new Vallavan.Folder.Combiners<NodePath, IEnumerable<Link>>(
            new StmtCombiners<NodePath, IEnumerable<Link>>(
                CombineStatementSequence.Instance,
                new CombineStatementEmpty(empty),
                CombineBlockStatement.Instance,
                CombineAssignmentStatement.Instance,
                CombineExpressionStatement.Instance,
                CombineIfThenElseStatement.Instance,
                CombineIfThenStatement.Instance,
                CombineCaseStatement.Instance,
                CombineCaseSequence.Instance,
                new CombineCaseEmpty(empty),
                CombineCase.Instance,
                new CombineCaseElseEmpty(empty),
                CombineCaseElse.Instance,
                CombineWhileStatement.Instance,
                CombineRepeatStatement.Instance,
                CombineForStatement.Instance,
                CombineForEachStatement.Instance,
                CombineWithStatement.Instance,
                new CombineExitStatement(empty),
                CombineExitStatementWithValue.Instance,
                new CombineBreakStatement(empty),
                CombineAssertErrorStatement.Instance),
            new ExpCombiners<NodePath, IEnumerable<Link>>(
                new CombineExpressionEmpty(empty),
                CombineIdentifierExpression.Instance,
                CombineMemberExpression.Instance,
                new CombineIdentifierLiteral(empty),
                new CombineTextLiteral(empty),
                CombineParenthesizedExpression.Instance,
                CombineNamedExpression.Instance,
                new CombineNumberLiteral(empty),
                new CombineDateLiteral(empty),
                new CombineInvalidExpression(empty),
                new CombineIntegerLiteral(empty),
                CombineUnaryExpression.Instance,
                CombineBinaryExpression.Instance,
                CombineRangeExpression.Instance,
                CombineArgumentSequence.Instance,
                new CombineTimeLiteral(empty),
                new CombineGuidLiteral(empty),
                new CombineCharLiteral(empty),
                new CombineEmptyArgument(empty)),
            new CodeCombiners<NodePath, IEnumerable<Link>>(
                new CombineVariableDeclarationEmpty(empty),
                CombineVariableDeclarationSequence.Instance,
                CombineVariableDeclaration.Instance,
                CombineVariableDeclarations.Instance,
                CombineVariableDeclarationsList.Instance,
                new CombineParameterDeclarationEmpty(empty),
                CombineParameterDeclarationSequence.Instance,
                CombineParameterDeclaration.Instance,
                new CombineProcedureBody(empty),
                CombineReturnType.Instance,
                CombineProcedureHeader.Instance,
                new CombineProcedureDeclarationEmpty(empty),
                CombineProcedureDeclarationSequence.Instance,
                CombineProcedureDeclaration.Instance,
                CombineEventHeader.Instance,
                new CombineEventDeclarationEmpty(empty),
                CombineEventDeclarationSequence.Instance,
                CombineEventDeclaration.Instance,
                new CombineCode(empty),
                CombineTypeDotNet.Instance,
                CombineTypeArray.Instance,
                CombineTypeDictionary.Instance,
                CombineTypeList.Instance,
                new CombineTypeDefault(empty),
                CombineAnnotation.Instance,
                CombineAnnotations.Instance),
            new PropertyCombiners<NodePath, IEnumerable<Link>>(
                new CombinePropertyEmpty(empty),
                CombinePermissionSequence.Instance,
                new CombinePermission(empty),
                new CombinePermissionsEmpty(empty),
                CombinePropertySequence.Instance,
                new CombinePropertyFlag(empty),
                new CombinePropertyText(empty),
                new CombinePropertyLabel(empty),
                new CombinePropertyOptionalIdentifiers(empty),
                new CombinePropertyStringAssignments(empty),
                new CombinePropertyIdentifierAssignments(empty),
                new CombinePropertyInteger(empty),
                new CombinePropertyBoolean(empty),
                new CombinePropertyObjectReference(empty),
                new CombinePropertyObjectReferences(empty),
                CombinePropertyPermissions.Instance,
                CombinePropertyExpression.Instance,
                CombinePropertyConstExpression.Instance,
                CombinePropertyTableRelations.Instance,
                CombinePropertyView.Instance,
                CombinePropertyOrderBy.Instance,
                CombinePropertyConditions.Instance,
                CombinePropertyCalcFormula.Instance,
                CombinePropertyIdentifiers.Instance,
                CombinePropertyIdentifier.Instance,
                CombinePropertyTrigger.Instance,
                CombinePropertyList.Instance,
                CombineTableRelationSequence.Instance,
                CombineTableRelation.Instance,
                CombineConditionSequence.Instance,
                CombineCondition.Instance,
                new CombineConstCondition(empty),
                new CombineFilterCondition(empty),
                CombineFieldCondition.Instance,
                CombineFieldReference.Instance,
                new CombineCalcFormula(empty),
                CombineOrderBySequence.Instance,
                CombineOrderBy.Instance,
                CombineViewExpression.Instance),
            new PageCombiners<NodePath, IEnumerable<Link>>(
                new CombinePageControlEmpty(empty),
                CombinePageControlSequence.Instance,
                CombinePageControl.Instance,
                CombinePageArea.Instance,
                CombinePageSystemPart.Instance,
                CombinePageField.Instance,
                CombinePagePart.Instance,
                CombinePageChartPart.Instance,
                CombinePageUserControl.Instance,
                CombinePageSubPart.Instance,
                CombinePageGroup.Instance,
                new CombinePageControlAreaEmpty(empty),
                CombinePageControlAreaSequence.Instance,
                CombinePageControlArea.Instance,
                new CombinePageActionEmpty(empty),
                CombinePageActionSequence.Instance,
                CombinePageAction.Instance,
                new CombinePageActionSeparator(empty),
                CombinePageActionGroup.Instance,
                CombinePageCustomAction.Instance,
                CombinePageFileUploadAction.Instance,
                CombineConcretePageAction.Instance,
                new CombinePageActionAreaEmpty(empty),
                CombinePageActionAreaSequence.Instance,
                CombinePageActionArea.Instance,
                CombinePageView.Instance,
                CombinePageViewSequence.Instance,
                CombinePageActions.Instance,
                CombinePageLayout.Instance,
                CombinePageViews.Instance,
                CombineRequestPage.Instance,
                CombineRequestPageExtension.Instance,
                CombineControlChange.Instance,
                CombineControlAddition.Instance,
                CombineControlModification.Instance,
                CombineControlMove.Instance,
                new CombineControlChangeEmpty(empty),
                CombineControlChangeSequence.Instance,
                CombinePageExtensionLayout.Instance,
                CombineActionChange.Instance,
                CombineActionAddition.Instance,
                CombineActionModification.Instance,
                CombineActionMove.Instance,
                new CombineActionChangeEmpty(empty),
                CombineActionChangeSequence.Instance,
                CombinePageExtensionActions.Instance,
                CombineViewChange.Instance,
                CombineViewAddition.Instance,
                CombineViewModification.Instance,
                CombineViewMove.Instance,
                new CombineViewChangeEmpty(empty),
                CombineViewChangeSequence.Instance,
                CombinePageExtensionViews.Instance),
            new ReportCombiners<NodePath, IEnumerable<Link>>(
                CombineReportDataset.Instance,
                new CombineReportDataItemsEmpty(empty),
                CombineReportDataItemsSequence.Instance,
                CombineReportDataItem.Instance,
                new CombineReportColumnsEmpty(empty),
                CombineReportColumnsSequence.Instance,
                CombineReportColumn.Instance,
                new CombineReportDataItemElementEmpty(empty),
                CombineReportDataItemElementSequence.Instance,
                CombineReportDataItemElement.Instance,
                CombineReportRendering.Instance,
                new CombineReportLayoutEmpty(empty),
                CombineReportLayoutSequence.Instance,
                CombineReportLayoutElement.Instance,
                CombineReportLabels.Instance,
                new CombineReportLabelEmpty(empty),
                CombineReportLabelSequence.Instance,
                new CombineReportLabel(empty),
                new CombineReportLabelWithAttributes(empty),
                CombineReportElementColumns.Instance,
                CombineDataSetAddition.Instance,
                CombineDataSetModification.Instance,
                new CombineDataSetChangeEmpty(empty),
                CombineDataSetChangeSequence.Instance,
                CombineDataSetChange.Instance),
            new TableCombiners<NodePath, IEnumerable<Link>>(
                new CombineKeyEmpty(empty),
                CombineKeySequence.Instance,
                CombineKey.Instance,
                CombineKeys.Instance,
                CombineFieldSequence.Instance,
                CombineField.Instance,
                CombineFieldModification.Instance,
                CombineFields.Instance,
                new CombineFieldGroupEmpty(empty),
                CombineFieldGroupSequence.Instance,
                CombineFieldGroup.Instance,
                CombineFieldGroupModification.Instance,
                CombineFieldGroups.Instance),
            new QueryCombiners<NodePath, IEnumerable<Link>>(
                CombineQueryElements.Instance,
                new CombineQueryElementEmpty(empty),
                CombineQueryElementSequence.Instance,
                CombineQueryElement.Instance,
                CombineQueryDataItem.Instance,
                CombineQueryColumn.Instance,
                CombineQueryFilter.Instance),
            new XmlPortCombiners<NodePath, IEnumerable<Link>>(
                CombineXmlPortSchema.Instance,
                new CombineXmlPortNodeEmpty(empty),
                CombineXmlPortNodeSequence.Instance,
                CombineXmlPortNode.Instance,
                CombineXmlPortTableElement.Instance,
                CombineXmlPortTextElement.Instance,
                CombineXmlPortFieldElement.Instance,
                CombineXmlPortTextAttribute.Instance,
                CombineXmlPortFieldAttribute.Instance),
            new EnumCombiners<NodePath, IEnumerable<Link>>(
                new CombineEnumValueEmpty(empty),
                CombineEnumValueSequence.Instance,
                CombineEnumValue.Instance),
            new DotNetCombiners<NodePath, IEnumerable<Link>>(
                new CombineDotNetAssemblyEmpty(empty),
                CombineDotNetAssemblySequence.Instance,
                CombineDotNetAssembly.Instance,
                new CombineDotNetTypeEmpty(empty),
                CombineDotNetTypeSequence.Instance,
                CombineDotNetType.Instance),
            new ObjectCombiners<NodePath, IEnumerable<Link>>(
                CombineCodeunitBody.Instance,
                CombineCodeunit.Instance,
                CombineInterfaceBody.Instance,
                CombineInterface.Instance,
                CombinePageBody.Instance,
                CombinePage.Instance,
                CombinePageExtensionBody.Instance,
                CombinePageExtension.Instance,
                CombinePageCustomizationBody.Instance,
                CombinePageCustomization.Instance,
                CombineReportBody.Instance,
                CombineReport.Instance,
                CombineReportExtensionBody.Instance,
                CombineReportExtension.Instance,
                CombineTableBody.Instance,
                CombineTable.Instance,
                CombineTableExtension.Instance,
                CombineQueryBody.Instance,
                CombineQuery.Instance,
                CombineXmlPortBody.Instance,
                CombineXmlPort.Instance,
                CombineControlAddInBody.Instance,
                CombineControlAddIn.Instance,
                CombineEnumBody.Instance,
                CombineEnum.Instance,
                CombineEnumExtension.Instance,
                CombineProfile.Instance,
                CombinePermissionSet.Instance,
                CombinePermissionSetExtension.Instance,
                CombineEntitlement.Instance,
                CombineDotNetBody.Instance,
                CombineDotNet.Instance));

        // Taken out so the replacement code group can copy each of its fields by name instead of
        // naming the default classes a second time.
        var codeCombiners = defaultCombiners.CodeCombiners;

        // Final table passed to the fold. Eleven of the twelve groups are the default ones
        // unchanged. The code group is rebuilt field by field in the constructor's order, and only
        // its third slot changes: where the default holds CombineVariableDeclaration.Instance,
        // this one holds the new CombineTextConstantDeclaration. The arguments are positional, so
        // the copied fields must stay in exactly this order. Swapping two slots would send node
        // kinds to the wrong combiner, and the compiler would not catch it wherever their types
        // agree. With the swap, any matching declaration the fold reaches anywhere in the object
        // goes through the object reference and the regex.
        var combiners = new Vallavan.Folder.Combiners<NodePath, IEnumerable<Link>>(
            defaultCombiners.StmtCombiners,
            defaultCombiners.ExpCombiners,
            new CodeCombiners<NodePath, IEnumerable<Link>>(
                codeCombiners.fVariableDeclarationEmpty,
                codeCombiners.fVariableDeclarationSequence,
                new CombineTextConstantDeclaration(objectReference, valuePatternRegex),
                codeCombiners.fVariableDeclarations,
                codeCombiners.fVariableDeclarationsList,
                codeCombiners.fParameterDeclarationEmpty,
                codeCombiners.fParameterDeclarationSequence,
                codeCombiners.fParameterDeclaration,
                codeCombiners.fProcedureBody,
                codeCombiners.fReturnType,
                codeCombiners.fProcedureHeader,
                codeCombiners.fProcedureDeclarationEmpty,
                codeCombiners.fProcedureDeclarationSequence,
                codeCombiners.fProcedureDeclaration,
                codeCombiners.fEventHeader,
                codeCombiners.fEventDeclarationEmpty,
                codeCombiners.fEventDeclarationSequence,
                codeCombiners.fEventDeclaration,
                codeCombiners.fCode,
                codeCombiners.fTypeDotNet,
                codeCombiners.fTypeArray,
                codeCombiners.fTypeDictionary,
                codeCombiners.fTypeList,
                codeCombiners.fTypeDefault,
                codeCombiners.fAnnotation,
                codeCombiners.fAnnotations),
            defaultCombiners.PropertyCombiners,
            defaultCombiners.PageCombiners,
            defaultCombiners.ReportCombiners,
            defaultCombiners.TableCombiners,
            defaultCombiners.QueryCombiners,
            defaultCombiners.XmlPortCombiners,
            defaultCombiners.EnumCombiners,
            defaultCombiners.DotNetCombiners,
            defaultCombiners.ObjectCombiners);

        // Runs the fold over sourceObject with six arguments: the starting path, a context builder
        // drawn from the index, the recursion control, the seed and the combiner table. The
        // builder options turn on the target of object references and the variables of reference
        // targets, and turn off descendant objects and reference-target procedures. These flags
        // control which related symbols the context can resolve while paths are built.
        // RecursionControl.NoCal is used as given, with NodePath as its type argument. The seed is
        // a fresh empty Link sequence.
        var rt = Vallavan.Folder.Folder.Search<NodePath, IEnumerable<Link>>(
                        sourceObject,
                        nodePath,
                        NodePathContextBuilder.NodePathContextBuilder(
                            index,
                            new NodePathContextBuilder.NodePathContextBuilderOptions(
                                includeObjectReferenceTarget: true,
                                includeDescendantObjects: false,
                                includeReferenceTargetProcedures: false,
                                includeReferenceTargetVariables: true)),
                        Vallavan.Folder.RecursionControl.NoCal<NodePath>(),
                        SeqModule.Empty<Link>(),
                        combiners);

        // The fold's result is returned directly. This method does no filtering, ordering or
        // de-duplication, so callers get the Link sequence exactly as the combiners built it.
        return rt;
    }
}
