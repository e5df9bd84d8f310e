/*
 * Gives the syntax folder its constructor, which stores one curried callback per syntax node kind,
 * and a ToString that prints the folder using F# structured formatting. Also defines skipper and
 * identity function objects. Each skipper ignores the node it is given and returns an identity
 * function, which hands the accumulated state back unchanged. A caller can pass a skipper's
 * Instance for any node kind it does not care about, and folding over such a node then leaves the
 * state exactly as it was. Every skipper and identity class shares one static instance per type
 * argument, so a skipped node costs no allocation.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class ContextBuilder
    {
        public sealed partial class SyntaxFolder<c>
        {
            /// <summary>
            /// Every parameter is curried. Given a node, it yields a function from the current
            /// state c to the next state. Several parameters take a tuple of a node's parts instead
            /// of a single node type. For example, fProcedureBody receives the optional variable
            /// declarations, the body statement and the positions together.
            /// </summary>
            public SyntaxFolder(
                FSharpFunc<Expression, FSharpFunc<c, c>> fExpression,
                FSharpFunc<Statement, FSharpFunc<c, c>> fStatement,
                FSharpFunc<Case, FSharpFunc<c, c>> fCase,
                FSharpFunc<CaseElse, FSharpFunc<c, c>> fCaseElse,
                FSharpFunc<TypeDefinition, FSharpFunc<c, c>> fTypeDefinition,
                FSharpFunc<OptionValue, FSharpFunc<c, c>> fOptionValue,
                FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> fVariableDeclaration,
                FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> fVariableDeclarations,
                FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> fParameterDeclaration,
                FSharpFunc<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureBody,
                FSharpFunc<ReturnType, FSharpFunc<c, c>> fReturnType,
                FSharpFunc<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureHeader,
                FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> fProcedureDeclaration,
                FSharpFunc<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fEventHeader,
                FSharpFunc<EventDeclaration, FSharpFunc<c, c>> fEventDeclaration,
                FSharpFunc<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fCode,
                FSharpFunc<Permission, FSharpFunc<c, c>> fPermission,
                FSharpFunc<Property, FSharpFunc<c, c>> fProperty,
                FSharpFunc<TableRelation, FSharpFunc<c, c>> fTableRelation,
                FSharpFunc<Condition, FSharpFunc<c, c>> fCondition,
                FSharpFunc<ConditionExpression, FSharpFunc<c, c>> fConditionExpression,
                FSharpFunc<OrderByExpression, FSharpFunc<c, c>> fOrderByExpression,
                FSharpFunc<ViewExpression, FSharpFunc<c, c>> fViewExpression,
                FSharpFunc<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fCodeunitBody,
                FSharpFunc<Tuple<Property, ProcedureDeclaration>, FSharpFunc<c, c>> fInterfaceBody,
                FSharpFunc<PageControl, FSharpFunc<c, c>> fPageControl,
                FSharpFunc<PageControlArea, FSharpFunc<c, c>> fPageControlArea,
                FSharpFunc<PageLayout, FSharpFunc<c, c>> fPageLayout,
                FSharpFunc<ConcretePageControl, FSharpFunc<c, c>> fConcretePageControl,
                FSharpFunc<ConcreteControlChange, FSharpFunc<c, c>> fConcreteControlChange,
                FSharpFunc<PageActions, FSharpFunc<c, c>> fPageActions,
                FSharpFunc<PageAction, FSharpFunc<c, c>> fPageAction,
                FSharpFunc<PageActionArea, FSharpFunc<c, c>> fPageActionArea,
                FSharpFunc<ConcretePageAction, FSharpFunc<c, c>> fConcretePageAction,
                FSharpFunc<ConcreteActionChange, FSharpFunc<c, c>> fConcreteActionChange,
                FSharpFunc<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpFunc<c, c>> fPageView,
                FSharpFunc<AnalysisView, FSharpFunc<c, c>> fAnalysisView,
                FSharpFunc<ConcreteViewChange, FSharpFunc<c, c>> fConcreteViewChange,
                FSharpFunc<ControlChange, FSharpFunc<c, c>> fControlChange,
                FSharpFunc<ActionChange, FSharpFunc<c, c>> fActionChange,
                FSharpFunc<ViewChange, FSharpFunc<c, c>> fViewChange,
                FSharpFunc<AnalysisViewChange, FSharpFunc<c, c>> fAnalysisViewChange,
                FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageBody,
                FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageExtensionBody,
                FSharpFunc<Key, FSharpFunc<c, c>> fKey,
                FSharpFunc<Keys, FSharpFunc<c, c>> fKeys,
                FSharpFunc<Field, FSharpFunc<c, c>> fField,
                FSharpFunc<SystemField, FSharpFunc<c, c>> fSystemField,
                FSharpFunc<Fields, FSharpFunc<c, c>> fFields,
                FSharpFunc<FieldGroup, FSharpFunc<c, c>> fFieldGroup,
                FSharpFunc<FieldGroups, FSharpFunc<c, c>> fFieldGroups,
                FSharpFunc<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fTableBody,
                FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<c, c>> fRequestPage,
                FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<c, c>> fRequestPageExtension,
                FSharpFunc<DataSet, FSharpFunc<c, c>> fDataSet,
                FSharpFunc<ReportDataItem, FSharpFunc<c, c>> fReportDataItem,
                FSharpFunc<ReportDataItems, FSharpFunc<c, c>> fReportDataItems,
                FSharpFunc<ReportDataItemElement, FSharpFunc<c, c>> fReportDataItemElement,
                FSharpFunc<ReportColumn, FSharpFunc<c, c>> fReportColumn,
                FSharpFunc<ReportElement, FSharpFunc<c, c>> fReportElement,
                FSharpFunc<Rendering, FSharpFunc<c, c>> fRendering,
                FSharpFunc<ReportLayout, FSharpFunc<c, c>> fReportLayout,
                FSharpFunc<Labels, FSharpFunc<c, c>> fLabels,
                FSharpFunc<ReportLabel, FSharpFunc<c, c>> fReportLabel,
                FSharpFunc<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fReportBody,
                FSharpFunc<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fReportExtensionBody,
                FSharpFunc<DataSetChange, FSharpFunc<c, c>> fDataSetChange,
                FSharpFunc<ConcreteDataSetChange, FSharpFunc<c, c>> fConcreteDataSetChange,
                FSharpFunc<QueryElements, FSharpFunc<c, c>> fQueryElements,
                FSharpFunc<QueryElement, FSharpFunc<c, c>> fQueryElement,
                FSharpFunc<XmlPortSchema, FSharpFunc<c, c>> fXmlPortSchema,
                FSharpFunc<XmlPortNode, FSharpFunc<c, c>> fXmlPortNode,
                FSharpFunc<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fQueryBody,
                FSharpFunc<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fXmlPortBody,
                FSharpFunc<EnumValue, FSharpFunc<c, c>> fEnumValue,
                FSharpFunc<Tuple<Property, EnumValue>, FSharpFunc<c, c>> fEnumBody,
                FSharpFunc<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpFunc<c, c>> fControlAddInBody,
                FSharpFunc<Tuple<Property, DotNetAssembly>, FSharpFunc<c, c>> fDotNetBody,
                FSharpFunc<DotNetAssembly, FSharpFunc<c, c>> fDotNetAssembly,
                FSharpFunc<DotNetTypeDeclaration, FSharpFunc<c, c>> fDotNetTypeDeclaration,
                FSharpFunc<Annotation, FSharpFunc<c, c>> fAnnotation,
                FSharpFunc<AlObject, FSharpFunc<c, c>> fNavObject)
            {
                // Each argument is stored as given in the field whose name matches it. The only
                // exception is the last parameter, for AlObject, which is stored in
                // navObjectFolder.
                this.expressionFolder = fExpression;
                this.statementFolder = fStatement;
                this.caseFolder = fCase;
                this.caseElseFolder = fCaseElse;
                this.typeDefinitionFolder = fTypeDefinition;
                this.optionValueFolder = fOptionValue;
                this.variableDeclarationFolder = fVariableDeclaration;
                this.variableDeclarationsFolder = fVariableDeclarations;
                this.parameterDeclarationFolder = fParameterDeclaration;
                // The tuple-typed callbacks are stored in the same way, keeping the types from the
                // signature unchanged.
                this.procedureBodyFolder = fProcedureBody;
                this.returnTypeFolder = fReturnType;
                this.procedureHeaderFolder = fProcedureHeader;
                this.procedureDeclarationFolder = fProcedureDeclaration;
                this.eventHeaderFolder = fEventHeader;
                this.eventDeclarationFolder = fEventDeclaration;
                // The code folder receives the shared four-part code tuple, and the object body
                // folders below receive it nested in their own tuples.
                this.codeFolder = fCode;
                this.permissionFolder = fPermission;
                this.propertyFolder = fProperty;
                this.tableRelationFolder = fTableRelation;
                this.conditionFolder = fCondition;
                this.conditionExpressionFolder = fConditionExpression;
                this.orderByExpressionFolder = fOrderByExpression;
                this.viewExpressionFolder = fViewExpression;
                this.codeunitBodyFolder = fCodeunitBody;
                this.interfaceBodyFolder = fInterfaceBody;
                this.pageControlFolder = fPageControl;
                this.pageControlAreaFolder = fPageControlArea;
                this.pageLayoutFolder = fPageLayout;
                this.concretePageControlFolder = fConcretePageControl;
                this.concreteControlChangeFolder = fConcreteControlChange;
                this.pageActionsFolder = fPageActions;
                this.pageActionFolder = fPageAction;
                this.pageActionAreaFolder = fPageActionArea;
                this.concretePageActionFolder = fConcretePageAction;
                this.concreteActionChangeFolder = fConcreteActionChange;
                this.pageViewFolder = fPageView;
                this.analysisViewFolder = fAnalysisView;
                this.concreteViewChangeFolder = fConcreteViewChange;
                this.controlChangeFolder = fControlChange;
                this.actionChangeFolder = fActionChange;
                this.viewChangeFolder = fViewChange;
                this.analysisViewChangeFolder = fAnalysisViewChange;
                this.pageBodyFolder = fPageBody;
                this.pageExtensionBodyFolder = fPageExtensionBody;
                this.keyFolder = fKey;
                this.keysFolder = fKeys;
                this.fieldFolder = fField;
                this.systemFieldFolder = fSystemField;
                this.fieldsFolder = fFields;
                this.fieldGroupFolder = fFieldGroup;
                this.fieldGroupsFolder = fFieldGroups;
                this.tableBodyFolder = fTableBody;
                this.requestPageFolder = fRequestPage;
                this.requestPageExtensionFolder = fRequestPageExtension;
                this.dataSetFolder = fDataSet;
                this.reportDataItemFolder = fReportDataItem;
                this.reportDataItemsFolder = fReportDataItems;
                this.reportDataItemElementFolder = fReportDataItemElement;
                this.reportColumnFolder = fReportColumn;
                this.reportElementFolder = fReportElement;
                this.renderingFolder = fRendering;
                this.reportLayoutFolder = fReportLayout;
                this.labelsFolder = fLabels;
                this.reportLabelFolder = fReportLabel;
                this.reportBodyFolder = fReportBody;
                this.reportExtensionBodyFolder = fReportExtensionBody;
                this.dataSetChangeFolder = fDataSetChange;
                this.concreteDataSetChangeFolder = fConcreteDataSetChange;
                this.queryElementsFolder = fQueryElements;
                this.queryElementFolder = fQueryElement;
                this.xmlPortSchemaFolder = fXmlPortSchema;
                this.xmlPortNodeFolder = fXmlPortNode;
                this.queryBodyFolder = fQueryBody;
                this.xmlPortBodyFolder = fXmlPortBody;
                this.enumValueFolder = fEnumValue;
                this.enumBodyFolder = fEnumBody;
                this.controlAddInBodyFolder = fControlAddInBody;
                this.dotNetBodyFolder = fDotNetBody;
                this.dotNetAssemblyFolder = fDotNetAssembly;
                this.dotNetTypeDeclarationFolder = fDotNetTypeDeclaration;
                this.annotationFolder = fAnnotation;
                // AlObject is the last node kind handled, and its callback is kept under the field
                // name navObjectFolder.
                this.navObjectFolder = fNavObject;
            }

            /// <summary>
            /// A PrintfFormat is built from "%+A", which produces an F# function from a
            /// SyntaxFolder to a string. That function is invoked on this instance, so the result
            /// is the F# structured rendering of the folder and its stored callbacks.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SyntaxFolder<c>, string>>(
                    new PrintfFormat<FSharpFunc<SyntaxFolder<c>, string>, Unit, string, string, SyntaxFolder<c>>("%+A")
                ).Invoke(this);
        }

        /// <summary>
        /// Skips expressions: whatever Expression it is given, folding it leaves the state
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionSkipper<a> : FSharpFunc<Expression, FSharpFunc<a, a>>
        {
            /// <summary>
            /// Because static fields are per closed generic type, ExpressionSkipper&lt;int&gt; and
            /// ExpressionSkipper&lt;string&gt; each hold their own single instance.
            /// </summary>
            internal static readonly ExpressionSkipper<a> Instance = new ExpressionSkipper<a>();

            internal ExpressionSkipper()
            {
            }

            /// <summary>
            /// The expression is never read. The result is the shared identity, so
            /// ExpressionSkipper&lt;int&gt;.Instance.Invoke(e).Invoke(5) returns 5 for any e.
            /// </summary>
            public override FSharpFunc<a, a> Invoke(Expression expression) => IdentityFunction<a>.Instance;
        }

        /// <summary>
        /// A state-to-state function that changes nothing, returned by both the expression skipper
        /// and the type definition skipper.
        /// </summary>
        [Serializable]
        internal sealed class IdentityFunction<a> : FSharpFunc<a, a>
        {
            /// <summary>
            /// Shared by every skipper that returns it, so skipping never allocates a new function
            /// object.
            /// </summary>
            internal static readonly IdentityFunction<a> Instance = new IdentityFunction<a>();

            internal IdentityFunction()
            {
            }

            /// <summary>
            /// Returns its argument itself; for a reference-type state the caller gets back the
            /// very same object.
            /// </summary>
            public override a Invoke(a x) => x;
        }

        /// <summary>
        /// Skips statements: any Statement leaves the state unchanged, just as ExpressionSkipper
        /// does for expressions.
        /// </summary>
        [Serializable]
        internal sealed class StatementSkipper<a> : FSharpFunc<Statement, FSharpFunc<a, a>>
        {
            /// <summary>
            /// One shared instance per type argument; Instance is what gets passed as the statement
            /// callback.
            /// </summary>
            internal static readonly StatementSkipper<a> Instance = new StatementSkipper<a>();

            internal StatementSkipper()
            {
            }

            /// <summary>
            /// Returns StatementIdentity rather than IdentityFunction. The two classes behave
            /// identically but are separate types.
            /// </summary>
            public override FSharpFunc<a, a> Invoke(Statement statement) => StatementIdentity<a>.Instance;
        }

        /// <summary>
        /// Identity on the state, paired with StatementSkipper; it acts the same as
        /// IdentityFunction.
        /// </summary>
        [Serializable]
        internal sealed class StatementIdentity<a> : FSharpFunc<a, a>
        {
            /// <summary>
            /// Single cached instance per type argument, handed out by every StatementSkipper call.
            /// </summary>
            internal static readonly StatementIdentity<a> Instance = new StatementIdentity<a>();

            internal StatementIdentity()
            {
            }

            /// <summary>
            /// The state passes through untouched, so
            /// StatementSkipper&lt;int&gt;.Instance.Invoke(s).Invoke(7) yields 7.
            /// </summary>
            public override a Invoke(a x) => x;
        }

        /// <summary>
        /// Skips a case branch: the Case node is ignored and the state is returned as it came in.
        /// </summary>
        [Serializable]
        internal sealed class CaseSkipper<a> : FSharpFunc<Case, FSharpFunc<a, a>>
        {
            /// <summary>
            /// One shared instance per type argument, used as the case callback when case branches
            /// should not affect the state.
            /// </summary>
            internal static readonly CaseSkipper<a> Instance = new CaseSkipper<a>();

            internal CaseSkipper()
            {
            }

            /// <summary>
            /// The branch is never read; the result is the case identity, which returns its input
            /// unchanged.
            /// </summary>
            public override FSharpFunc<a, a> Invoke(Case caseBranch) => CaseIdentity<a>.Instance;
        }

        /// <summary>
        /// Identity on the state, paired with CaseSkipper.
        /// </summary>
        [Serializable]
        internal sealed class CaseIdentity<a> : FSharpFunc<a, a>
        {
            /// <summary>
            /// Cached once per type argument and reused by every CaseSkipper call.
            /// </summary>
            internal static readonly CaseIdentity<a> Instance = new CaseIdentity<a>();

            internal CaseIdentity()
            {
            }

            /// <summary>
            /// Returns x as is.
            /// </summary>
            public override a Invoke(a x) => x;
        }

        /// <summary>
        /// Skips a case-else branch, leaving the state as it was.
        /// </summary>
        [Serializable]
        internal sealed class CaseElseSkipper<a> : FSharpFunc<CaseElse, FSharpFunc<a, a>>
        {
            /// <summary>
            /// One shared instance per type argument, to pass as the case-else callback.
            /// </summary>
            internal static readonly CaseElseSkipper<a> Instance = new CaseElseSkipper<a>();

            internal CaseElseSkipper()
            {
            }

            /// <summary>
            /// The case-else node is ignored; the returned identity gives back the state it
            /// receives.
            /// </summary>
            public override FSharpFunc<a, a> Invoke(CaseElse caseElse) => CaseElseIdentity<a>.Instance;
        }

        /// <summary>
        /// Identity on the state, paired with CaseElseSkipper.
        /// </summary>
        [Serializable]
        internal sealed class CaseElseIdentity<a> : FSharpFunc<a, a>
        {
            /// <summary>
            /// Single instance per type argument, reused by each CaseElseSkipper call.
            /// </summary>
            internal static readonly CaseElseIdentity<a> Instance = new CaseElseIdentity<a>();

            internal CaseElseIdentity()
            {
            }

            /// <summary>
            /// Returns x unchanged.
            /// </summary>
            public override a Invoke(a x) => x;
        }

        /// <summary>
        /// Skips type definitions, leaving the state unchanged.
        /// </summary>
        [Serializable]
        internal sealed class TypeDefinitionSkipper<a> : FSharpFunc<TypeDefinition, FSharpFunc<a, a>>
        {
            /// <summary>
            /// Shared instance per type argument, to pass as the type definition callback.
            /// </summary>
            internal static readonly TypeDefinitionSkipper<a> Instance = new TypeDefinitionSkipper<a>();

            internal TypeDefinitionSkipper()
            {
            }

            /// <summary>
            /// Like ExpressionSkipper, this reuses IdentityFunction rather than a paired identity
            /// class. Folding any TypeDefinition with state 3 therefore still yields 3.
            /// </summary>
            public override FSharpFunc<a, a> Invoke(TypeDefinition typeDefinition) => IdentityFunction<a>.Instance;
        }
    }
}
