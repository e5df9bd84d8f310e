/*
 * Finds references to one target object inside a single source object by running a fold over that
 * object's syntax tree. It copies every combiner group from the supplied NodePath/Unit combiners
 * and swaps in usage collectors at the slots where an object reference can appear: expressions,
 * declared types, properties, page parts, data items, table field types and object headers. Every
 * collector is built from the same four values: the options, the shared results list, the identity
 * of the source object and the target's integer symbol. The combiners must be fully assembled
 * before FoldObject runs, and the method's only output is what the collectors add to results
 * during that fold.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
    using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
    using Link = Vallavan.Semantics.SemanticAnalysis.Link;

    public static partial class FindUsages
    {
        #region Declarations
        /// <summary>
        /// Dereferences options.sourceAlObject, options.workspaceSymbols and targetObjectRef.Object
        /// without checks, so all three must be set. The results list is never cleared here, so
        /// links from earlier calls remain and new ones are appended. Passing the same list for
        /// several source objects gathers their usages together.
        /// </summary>
        internal static void CollectObjectUsages(FindUsageOptions options, NodePath top,
            Combiners<NodePath, Unit> NodePathUnitCombiners, QualifiedObjectReference targetObjectRef, List<Link> results)
        {
            // The object being searched. It supplies both the identity handed to collectors and
            // the tree that is folded at the end.
            AlObject alObject = options.sourceAlObject;
            // The name reference is paired with the source module GUID below. That pairing lets
            // two objects with the same name in different modules yield distinct identities.
            ObjectReference objectRef = alObject.NameReference;
            // Built once and shared by every collector, so all links produced by this call carry
            // the same source-object identity.
            QualifiedObjectReference self = new QualifiedObjectReference
                (options.sourceModuleGuid, objectRef);
            // Used only by ImplementationListPropertyUsage; no other collector here receives the
            // target's object type.
            ObjectType objectType = targetObjectRef.Object.Type;
            // Resolved once through the workspace symbol index, so each collector is given the
            // same integer instead of the full qualified reference.
            int targetSymbol = options.workspaceSymbols.ContextFreeObjectSymbol(targetObjectRef);
            // Statement combiners are reused unchanged, so no statement node gets a dedicated
            // collector.
            StmtCombiners<NodePath, Unit> stmtCombiners = NodePathUnitCombiners.StmtCombiners;
            // Source of every expression slot except the one replaced below.
            ExpCombiners<NodePath, Unit> baseExpCombiners = NodePathUnitCombiners.ExpCombiners;
            // The constructor arguments are positional, so a collector's position decides which
            // node kind it handles. Here ExpressionUsageCollector takes the slot after fUnaryOp
            // and before fConditional, and the other twenty slots keep their base handlers. Moving
            // it by one argument would attach it to a different expression form.
            ExpCombiners<NodePath, Unit> expCombiners = new ExpCombiners<NodePath, Unit>
                (baseExpCombiners.fExpressionEmpty, baseExpCombiners.fIdentifierSequence, baseExpCombiners.fExpressionSequence, baseExpCombiners.fIdentifier,
                baseExpCombiners.fQualifiedName, baseExpCombiners.fBigInt, baseExpCombiners.fBracketedExp, baseExpCombiners.fCall, baseExpCombiners.fDate, baseExpCombiners.fDateTime,
                baseExpCombiners.fFalse, baseExpCombiners.fInt, baseExpCombiners.fUnaryOp, new ExpressionUsageCollector(options, results, self,
                targetSymbol), baseExpCombiners.fConditional, baseExpCombiners.fArrayRef, baseExpCombiners.fIn, baseExpCombiners.fReal, baseExpCombiners.fString, baseExpCombiners.fTime,
                baseExpCombiners.fTrue);
            // Source of the code-combiner slots that are not replaced below.
            CodeCombiners<NodePath, Unit> baseCodeCombiners = NodePathUnitCombiners.CodeCombiners;
            // Three slots are replaced, each right after the matching sequence or return-type
            // handler. VariableDeclarationUsage follows fVariableDeclarationSequence,
            // ParameterUsage follows fParameterDeclarationSequence, and ProcedureReturnUsage
            // follows fReturnType. Procedure, event, type and annotation handlers pass through
            // unchanged.
            CodeCombiners<NodePath, Unit> codeCombiners = new CodeCombiners<NodePath, Unit>
                (baseCodeCombiners.fVariableDeclarationEmpty, baseCodeCombiners.fVariableDeclarationSequence, new VariableDeclarationUsage(options,
                results, self, targetSymbol), baseCodeCombiners.fVariableDeclarations, baseCodeCombiners.fVariableDeclarationsList, baseCodeCombiners.fParameterDeclarationEmpty, baseCodeCombiners.fParameterDeclarationSequence,
                new ParameterUsage(options,
                results, self, targetSymbol), baseCodeCombiners.fProcedureBody, baseCodeCombiners.fReturnType, new ProcedureReturnUsage(options, results, self,
                targetSymbol), baseCodeCombiners.fProcedureDeclarationEmpty, baseCodeCombiners.fProcedureDeclarationSequence, baseCodeCombiners.fProcedureDeclaration, baseCodeCombiners.fEventHeader, baseCodeCombiners.fEventDeclarationEmpty,
                baseCodeCombiners.fEventDeclarationSequence, baseCodeCombiners.fEventDeclaration, baseCodeCombiners.fCode, baseCodeCombiners.fTypeDotNet, baseCodeCombiners.fTypeOption, baseCodeCombiners.fOptionValue, baseCodeCombiners.fOptionValues, baseCodeCombiners.fTypeArray, baseCodeCombiners.fTypeDictionary, baseCodeCombiners.fTypeList, baseCodeCombiners.fTypeDefault,
                baseCodeCombiners.fAnnotation, baseCodeCombiners.fAnnotations);
            // Source of the property slots that are not replaced below.
            PropertyCombiners<NodePath, Unit> basePropertyCombiners = NodePathUnitCombiners.PropertyCombiners;
            // Six property slots get collectors: PermissionPropertyUsage,
            // ImplementationListPropertyUsage, ObjectReferencePropertyUsage,
            // ObjectReferenceListPropertyUsage, TableRelationPropertyUsage and
            // CalcFormulaTableUsage. ImplementationListPropertyUsage is the only one that also
            // receives objectType. Condition, filter, order-by and view-expression handlers are
            // copied from the base.
            PropertyCombiners<NodePath, Unit> propertyCombiners = new PropertyCombiners<NodePath, Unit>
                (basePropertyCombiners.fPermissionEmpty, basePropertyCombiners.fPermissionSequence, new PermissionPropertyUsage(options, results, self, targetSymbol), basePropertyCombiners.fPropertyEmpty, basePropertyCombiners.fPropertySequence,
                basePropertyCombiners.fPropertyNull, basePropertyCombiners.fStringProperty, basePropertyCombiners.fEnumLiteralProperty, basePropertyCombiners.fEnumLiteralsProperty, basePropertyCombiners.fLabelProperty, basePropertyCombiners.fOptionStringProperty, basePropertyCombiners.fMultiLanguageProperty,
                new ImplementationListPropertyUsage(options, results, self,
                objectType, targetSymbol), basePropertyCombiners.fIntProperty, basePropertyCombiners.fBooleanProperty, new ObjectReferencePropertyUsage(options,
                results, self, targetSymbol),
                new ObjectReferenceListPropertyUsage(options, results, self, targetSymbol), basePropertyCombiners.fPermissionProperty, basePropertyCombiners.fExpressionProperty, basePropertyCombiners.fLiteralOrEnumLiteralProperty,
                new TableRelationPropertyUsage(options, results, self, targetSymbol), basePropertyCombiners.fViewProperty, basePropertyCombiners.fOrderByProperty,
                basePropertyCombiners.fLinkProperty, new CalcFormulaTableUsage(options, results, self,
                targetSymbol), basePropertyCombiners.fFieldListProperty, basePropertyCombiners.fPageFieldReferenceProperty, basePropertyCombiners.fTrigger, basePropertyCombiners.fProperties, basePropertyCombiners.fTableRelationList, basePropertyCombiners.fTableRelation, basePropertyCombiners.fConditionList,
                basePropertyCombiners.fCondition, basePropertyCombiners.fConditionExpressionConst, basePropertyCombiners.fConditionExpressionFilter, basePropertyCombiners.fAtomicFilterExpression, basePropertyCombiners.fUnaryFilterExpression, basePropertyCombiners.fRangeFromFilterExpression,
                basePropertyCombiners.fSimpleBinaryFilterExpression, basePropertyCombiners.fCompositeBinaryFilterExpression, basePropertyCombiners.fConditionExpressionField, basePropertyCombiners.fConditionExpressionDataItemField, basePropertyCombiners.fCalcFormula, basePropertyCombiners.fOrderByExpressionList,
                basePropertyCombiners.fOrderByExpression, basePropertyCombiners.fViewExpression);
            // Source of all page slots except the page part handler.
            PageCombiners<NodePath, Unit> basePageCombiners = NodePathUnitCombiners.PageCombiners;
            // For pages only one control slot is replaced, by the page part collector PagePartUsage. All
            // action, view and extension-change handlers pass through unchanged.
            PageCombiners<NodePath, Unit> pageCombiners = new PageCombiners<NodePath, Unit>
                (basePageCombiners.fPageControlEmpty, basePageCombiners.fPageControlSequence, basePageCombiners.fPageControl, basePageCombiners.fPageControls, basePageCombiners.fLabelControl, basePageCombiners.fFieldControl, basePageCombiners.fChartPartControl, basePageCombiners.fSystemPartControl,
                new PagePartUsage(options, results, self, targetSymbol), basePageCombiners.fUserControl, basePageCombiners.fPageGroupControl,
                basePageCombiners.fPageControlAreaEmpty, basePageCombiners.fPageControlAreaSequence, basePageCombiners.fPageControlArea, basePageCombiners.fPageActionEmpty, basePageCombiners.fPageActionSequence, basePageCombiners.fRealPageAction, basePageCombiners.fActionSeparator,
                basePageCombiners.fPageActionGroup, basePageCombiners.fActionRef, basePageCombiners.fCustomAction, basePageCombiners.fSystemAction, basePageCombiners.fFileUploadAction, basePageCombiners.fPageAction, basePageCombiners.fPageActionAreaEmpty, basePageCombiners.fPageActionAreaSequence,
                basePageCombiners.fPageActionArea, basePageCombiners.fPageView, basePageCombiners.fPageViewList, basePageCombiners.fAnalysisView, basePageCombiners.fAnalysisViewList, basePageCombiners.fPageActions, basePageCombiners.fPageLayout, basePageCombiners.fPageViews, basePageCombiners.fAnalysisViews, basePageCombiners.fRequestPage, basePageCombiners.fRequestPageExtension, basePageCombiners.fControlChange,
                basePageCombiners.fControlAddChange, basePageCombiners.fControlModifyChange, basePageCombiners.fControlMoveChange, basePageCombiners.fControlChangeEmpty, basePageCombiners.fControlChangeSequence, basePageCombiners.fPageExtensionLayout, basePageCombiners.fActionChange,
                basePageCombiners.fActionAddChange, basePageCombiners.fActionModifyChange, basePageCombiners.fActionMoveChange, basePageCombiners.fActionChangeEmpty, basePageCombiners.fActionChangeSequence, basePageCombiners.fPageExtensionActions, basePageCombiners.fViewChange,
                basePageCombiners.fViewAddChange, basePageCombiners.fViewModifyChange, basePageCombiners.fViewMoveChange, basePageCombiners.fViewChangeEmpty, basePageCombiners.fViewChangeSequence, basePageCombiners.fPageExtensionViews, basePageCombiners.fAnalysisViewAddChange, basePageCombiners.fAnalysisViewModifyChange, basePageCombiners.fAnalysisViewMoveChange, basePageCombiners.fAnalysisViewChangeList, basePageCombiners.fPageExtensionAnalysisViews);
            // Source of all report slots except the data item table handler.
            ReportCombiners<NodePath, Unit> baseReportCombiners = NodePathUnitCombiners.ReportCombiners;
            // For reports only one slot is replaced, by the data item collector ReportDataItemTableUsage, placed between
            // the data item sequence and the column list handlers.
            ReportCombiners<NodePath, Unit> reportCombiners = new ReportCombiners<NodePath, Unit>
                (baseReportCombiners.fDataSet, baseReportCombiners.fReportDataItemsEmpty, baseReportCombiners.fReportDataItemsSequence, new ReportDataItemTableUsage(options, results, self, targetSymbol), baseReportCombiners.fReportColumnsEmpty,
                baseReportCombiners.fReportColumnsSequence, baseReportCombiners.fReportColumn, baseReportCombiners.fReportDataItemElementEmpty, baseReportCombiners.fReportDataItemElementSequence, baseReportCombiners.fReportDataItemElement, baseReportCombiners.fRendering,
                baseReportCombiners.fReportLayoutEmpty, baseReportCombiners.fReportLayoutSequence, baseReportCombiners.fReportLayout, baseReportCombiners.fLabels, baseReportCombiners.fReportLabelEmpty, baseReportCombiners.fReportLabelSequence, baseReportCombiners.fReportLabel, baseReportCombiners.fMultilanguageReportLabel,
                baseReportCombiners.fDataSetAddColumnsChange, baseReportCombiners.fDataSetAddDataItemsChange, baseReportCombiners.fDataSetModifyChange, baseReportCombiners.fDataSetChangeEmpty, baseReportCombiners.fDataSetChangeSequence, baseReportCombiners.fDataSetChange);
            // Source of all table slots except the field handler.
            TableCombiners<NodePath, Unit> baseTableCombiners = NodePathUnitCombiners.TableCombiners;
            // FieldTypeUsage sits in the slot after fFieldSequence and before fSystemField. Key,
            // system-field and field-group handlers are copied from the base.
            TableCombiners<NodePath, Unit> tableCombiners = new TableCombiners<NodePath, Unit>
                (baseTableCombiners.fKeyEmpty, baseTableCombiners.fKeySequence, baseTableCombiners.fKey, baseTableCombiners.fKeys, baseTableCombiners.fFieldSequence, new FieldTypeUsage(options, results, self, targetSymbol), baseTableCombiners.fSystemField, baseTableCombiners.fSystemFields, baseTableCombiners.fFieldModification,
                baseTableCombiners.fFields, baseTableCombiners.fFieldGroupEmpty, baseTableCombiners.fFieldGroupSequence, baseTableCombiners.fFieldGroup, baseTableCombiners.fFieldGroupModification, baseTableCombiners.fFieldGroups);
            // Source of all query slots except the data item handler.
            QueryCombiners<NodePath, Unit> baseQueryCombiners = NodePathUnitCombiners.QueryCombiners;
            // QueryDataItemTableUsage replaces the slot after fElement. Column and filter handlers
            // pass through unchanged.
            QueryCombiners<NodePath, Unit> queryCombiners = new QueryCombiners<NodePath, Unit>
                (baseQueryCombiners.fElements, baseQueryCombiners.fElementEmpty, baseQueryCombiners.fElementSequence, baseQueryCombiners.fElement, new QueryDataItemTableUsage(options, results, self, targetSymbol), baseQueryCombiners.fQueryColumn, baseQueryCombiners.fQueryFilter);
            // Source of all XmlPort slots except the table element handler.
            XmlPortCombiners<NodePath, Unit> baseXmlPortCombiners = NodePathUnitCombiners.XmlPortCombiners;
            // XmlPortTableElementUsage takes the slot after fNode. Text and field elements and
            // attributes keep their base handlers.
            XmlPortCombiners<NodePath, Unit> xmlPortCombiners = new XmlPortCombiners<NodePath, Unit>
                (baseXmlPortCombiners.fSchema, baseXmlPortCombiners.fNodeEmpty, baseXmlPortCombiners.fNodeSequence, baseXmlPortCombiners.fNode, new XmlPortTableElementUsage(options, results, self, targetSymbol), baseXmlPortCombiners.fTextElement,
                baseXmlPortCombiners.fFieldElement, baseXmlPortCombiners.fTextAttribute, baseXmlPortCombiners.fFieldAttribute);
            // Enum combiners are used as supplied, with no collector of their own. Enum extension
            // headers are instead covered by the object combiners below.
            EnumCombiners<NodePath, Unit> enumCombiners = NodePathUnitCombiners.EnumCombiners;
            // .NET combiners are also passed through unchanged.
            DotNetCombiners<NodePath, Unit> dotNetCombiners = NodePathUnitCombiners.DotNetCombiners;
            // Object-level handlers not replaced in the object combiners below come from here.
            ObjectCombiners<NodePath, Unit> baseObjectCombiners = NodePathUnitCombiners.ObjectCombiners;
            // Joins the twelve groups in constructor order: statements, expressions, code,
            // properties, pages, reports, tables, queries, XmlPorts, enums, .NET and objects. The
            // object group is built inline and replaces ten slots. These cover codeunit
            // implements, interface extends, the page extension base and page view customization.
            // They also cover the report, table and enum extension handlers, the enum extension
            // base and the two generic extension-base slots. Every other object body and object
            // handler is copied from baseObjectCombiners.
            Combiners<NodePath, Unit> allExceptBaseContextFreeCombiner = new Combiners<NodePath, Unit>
                (stmtCombiners, expCombiners, codeCombiners, propertyCombiners, pageCombiners, reportCombiners, tableCombiners, queryCombiners, xmlPortCombiners, enumCombiners, dotNetCombiners, new ObjectCombiners<NodePath, Unit>
                (baseObjectCombiners.fCodeunitBody, new CodeunitImplementsUsage(options, results, self, targetSymbol), baseObjectCombiners.fInterfaceBody,
                new InterfaceExtendsUsage(options, results, self,
                targetSymbol), baseObjectCombiners.fPageBody, baseObjectCombiners.fPage, baseObjectCombiners.fPageExtensionBody, new PageExtensionBaseUsage(options, results, self,
                targetSymbol), baseObjectCombiners.fPageCustomizationBody, new PageViewCustomizationCheck(options, results, self, targetSymbol), baseObjectCombiners.fReportBody, baseObjectCombiners.fReport, baseObjectCombiners.fReportExtensionBody,
                new ReportExtensionFolder(options, results, self,
                targetSymbol), baseObjectCombiners.fTableBody, baseObjectCombiners.fTable, new TableExtensionFolder(options, results, self,
                targetSymbol), baseObjectCombiners.fQueryBody, baseObjectCombiners.fQuery, baseObjectCombiners.fXmlPortBody, baseObjectCombiners.fXmlPort, baseObjectCombiners.fControlAddInBody, baseObjectCombiners.fControlAddIn, baseObjectCombiners.fEnumBody,
                new EnumExtensionFolder(options, results, self, targetSymbol), new EnumExtensionBaseUsage(options, results, self, targetSymbol), baseObjectCombiners.fProfile,
                new ExtensionBaseUsage(options, results, self, targetSymbol),
                baseObjectCombiners.fPermissionSet, new ObjectExtensionBaseUsage(options,
                results, self, targetSymbol), baseObjectCombiners.fEntitlement, baseObjectCombiners.fDotNetBody, baseObjectCombiners.fDotNet));
            // Plain aliases for the fold arguments; assigning a reference does not copy the
            // object.
            AlObject foldedObject = alObject;
            // The fold starts from the caller's path, so every NodePath built during the fold
            // extends top.
            NodePath foldPath = top;
            // The same index that produced targetSymbol is handed to the context builder. This
            // keeps symbol lookups during the fold consistent with the target symbol.
            WorkspaceSymbolIndex symbolIndex = options.workspaceSymbols;
            // The index is wrapped in FSharpOption.Some because the F# builder options take an
            // option value. The recursion control and the combined combiners are passed with the
            // NodePath type argument the fold expects. Nothing is returned; results holds whatever
            // the collectors appended while the fold visited the object.
            Vallavan.Folder.Folder.FoldObject<NodePath, Unit>(foldedObject, foldPath, NodePathContextBuilder.Create(new NodePathContextBuilder.NodePathContextBuilderOptions
                (true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(symbolIndex), null)), RecursionControl.FullyRecursive<NodePath>(), null, allExceptBaseContextFreeCombiner);
        }
        #endregion
    }
}
