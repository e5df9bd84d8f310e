using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    [RequireQualifiedAccess]
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// Returns every declaration reference found in one object, each tied to the NodePath where
        /// it was seen; symbols are resolved against the workspace index. The result is a lazily
        /// built sequence, so work happens as it is enumerated.
        /// </summary>
        public static IEnumerable<DeclarationInObject> enumerateDeclarationReferences(
            NavObject no,
            WorkspaceSymbolIndex index)
        {
            // The fold starts at the top of the object; every nested path is derived from this
            // root, so the combiners and the fold must share the same starting value.
            SemanticAnalysis.NodePath initial = SemanticAnalysis.NodePath.Top;
            // The default combiners carry the NodePath as context and concatenate sequences,
            // giving a fold that returns nothing until specific handlers are swapped in below.
            Combiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>> declarationReferencesCombiners =
                SuperCombiner.ContextSeqCombiners<SemanticAnalysis.NodePath, DeclarationInObject>(initial);

            var statementExpressionCombiners = declarationReferencesCombiners.StmtCombiners;
            var expressionCombiners = declarationReferencesCombiners.ExpCombiners;

            var codeCombiners = declarationReferencesCombiners.CodeCombiners;
            // Rebuilds the code handler group so that only the per-declaration slots (variable,
            // parameter, procedure, event) emit references; the empty and sequence slots are taken
            // from the defaults, which keep merging child results unchanged.
            var codeCombiners2 = new CodeCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                codeCombiners.fVariableDeclarationEmpty,
                codeCombiners.fVariableDeclarationSequence,
                variableDeclarationReferences,
                codeCombiners.fVariableDeclarations,
                codeCombiners.fParameterDeclarationEmpty,
                codeCombiners.fParameterDeclarationSequence,
                parameterDeclarationReferences,
                codeCombiners.fProcedureBody,
                codeCombiners.fProcedureHeader,
                codeCombiners.fProcedureDeclarationEmpty,
                codeCombiners.fProcedureDeclarationSequence,
                procedureDeclarationReferences,
                codeCombiners.fEventHeader,
                codeCombiners.fEventDeclarationEmpty,
                codeCombiners.fEventDeclarationSequence,
                eventDeclarationReferences(index),
                codeCombiners.fCode);

            var propertyCombiners = declarationReferencesCombiners.PropertyCombiners;
            // Argument order must match the PropertyCombiners constructor exactly; swapping two
            // handlers of the same type would still compile but attach references to the wrong
            // property kind.
            var propertyCombiners2 = new PropertyCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                propertyCombiners.fPermissionEmpty,
                propertyCombiners.fPermissionSequence,
                propertyCombiners.fPermission,
                propertyCombiners.fPropertyEmpty,
                propertyCombiners.fPropertySequence,
                propertyDeclarations,
                properties,
                textListPropertyReferences,
                integerPropertyReferences,
                objectReferencePropertyReferences,
                fieldReferencePropertyReferences,
                permissionInfoPropertyReferences,
                expressionPropertyReferences,
                tableRelations,
                viewExpression,
                calcFilter,
                calcFormula,
                identifiers,
                action,
                permission,
                expressionField,
                submitTupleField,
                propertyCombiners.fActionSequence,
                propertyCombiners.fMenuItems,
                propertyCombiners.fMenuItemEmpty,
                propertyCombiners.fMenuItemSequence,
                propertyCombiners.fMenuItem,
                propertyCombiners.fObjectProperties,
                propertyCombiners.fProperties);

            var formCombiners = declarationReferencesCombiners.FormCombiners;
            // The form, page, report, table, query, xmlport and dataport groups follow the same
            // pattern: keep the default empty and sequence handlers, and replace only the per-item
            // handlers that can name a declaration.
            var formCombiners2 = new FormCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                formCombiners.fFormControlEmpty,
                formCombiners.fFormControlSequence,
                formControlReferences,
                formCombiners.fFormControls,
                formReferences);

            var pageCombiners = declarationReferencesCombiners.PageCombiners;
            var pageCombiners2 = new PageCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                pageCombiners.fPageControlEmpty,
                pageCombiners.fPageControlSequence,
                pageControlReferences,
                pageCombiners.fPageControls,
                pageReferences);

            var reportCombiners = declarationReferencesCombiners.ReportCombiners;
            var reportCombiners2 = new ReportCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                reportCombiners.fSectionControlEmpty,
                reportCombiners.fSectionControlSequence,
                sectionControlReferences,
                reportCombiners.fSectionControls,
                reportCombiners.fSectionEmpty,
                reportCombiners.fSectionSequence,
                sectionReferences,
                reportCombiners.fSections,
                reportCombiners.fDataItemEmpty,
                reportCombiners.fDataItemSequence,
                dataItemReferences,
                reportCombiners.fDataItems,
                reportCombiners.fDataSet,
                reportCombiners.fDataSetItemEmpty,
                reportCombiners.fDataSetItemSequence,
                dataSetItemReferences(index),
                reportCombiners.fLabels,
                reportCombiners.fLabelItemEmpty,
                reportCombiners.fLabelItemSequence,
                reportCombiners.fLabelItem,
                reportCombiners.fRdlData,
                reportCombiners.fWordLayout);

            var tableCombiners = declarationReferencesCombiners.TableCombiners;
            var tableCombiners2 = new TableCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                tableCombiners.fKeyEmpty,
                tableCombiners.fKeySequence,
                keyReferences,
                tableCombiners.fKeys,
                tableCombiners.fFieldSequence,
                calcField,
                tableCombiners.fFields,
                tableCombiners.fFieldGroupEmpty,
                tableCombiners.fFieldGroupSequence,
                fieldGroup,
                tableCombiners.fFieldGroups);

            var queryCombiners = declarationReferencesCombiners.QueryCombiners;
            var queryCombiners2 = new QueryCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                queryCombiners.fElements,
                queryCombiners.fElementEmpty,
                queryCombiners.fElementSequence,
                queryElementReferences);

            var xmlCombiners = declarationReferencesCombiners.XmlPortCombiners;
            var xmlCombiners2 = new XmlPortCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                xmlCombiners.fElements,
                xmlCombiners.fElementEmpty,
                xmlCombiners.fElementSequence,
                element,
                xmlCombiners.fEvents,
                xmlCombiners.fEventEmpty,
                xmlCombiners.fEventSequence,
                xmlCombiners.fEvent);

            var dataportCombiners = declarationReferencesCombiners.DataportCombiners;
            var dataportCombiners2 = new DataportCombiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                dataportCombiners.fDataItems,
                dataportCombiners.fDataItemEmpty,
                dataportCombiners.fDataItemSequence,
                dataportField,
                dataportCombiners.fFields,
                dataportCombiners.fFieldEmpty,
                dataportCombiners.fFieldSequence,
                dataportCombiners.fField);

            // Only the code, property, form, page, report, table, query, xmlport and dataport
            // groups are replaced; statement, expression, menu-suite and object handlers stay the
            // generic ones, so they only concatenate what their children return.
            Combiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>> combiners = new Combiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                statementExpressionCombiners,
                expressionCombiners,
                codeCombiners2,
                propertyCombiners2,
                formCombiners2,
                pageCombiners2,
                reportCombiners2,
                tableCombiners2,
                declarationReferencesCombiners.MenuSuiteCombiners,
                queryCombiners2,
                xmlCombiners2,
                dataportCombiners2,
                declarationReferencesCombiners.ObjectCombiners);

            // The context builder also uses the index, so NodePath values built during the fold
            // can refer to symbols from other objects.
            var currentInstance = NodePathContextBuilder.create(index);
            // NoCal limits how far the fold recurses into code, so references are drawn from the
            // declaration handlers and not from walking every statement body.
            var recursionControl = RecursionControl.NoCal<SemanticAnalysis.NodePath>();
            // An empty starting accumulator means an object with no matching declarations yields
            // an empty sequence, not null.
            IEnumerable<DeclarationInObject> emptyAccumulator = SeqModule.Empty<DeclarationInObject>();

            IEnumerable<DeclarationInObject> declarationReferencesFolded =
                Folder.Folder.foldObject<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                    no,
                    initial,
                    currentInstance,
                    recursionControl,
                    emptyAccumulator,
                    combiners);

            return declarationReferencesFolded;
        }
    }
}
