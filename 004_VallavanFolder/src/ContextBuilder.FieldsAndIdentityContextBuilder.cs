/*
 * Declares every callback slot of the syntax folder's context builder and builds the identity
 * builder that leaves the context alone. Each slot is a curried F# function: given one syntax
 * node, it returns a function from the parent's context to the context used for that node's
 * children. Most slots take a named syntax type. Object bodies, procedure and event headers,
 * procedure bodies, code blocks, request pages and page views have no type of their own, so their
 * slots take the tuple the syntax tree stores. IdentityContextBuilder fills the slots with one
 * IdentityStep each, in the order the fields are declared.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class ContextBuilder
{
    public sealed partial class SyntaxFolder<c>
    {
        /// <summary>
        /// Called for expressions of every kind. Returning a new context here changes what every
        /// nested sub-expression sees.
        /// </summary>
        internal FSharpFunc<Expression, FSharpFunc<c, c>> expressionFolder;
        /// <summary>
        /// The statement step, applied once per statement node, including each half of a statement
        /// sequence.
        /// </summary>
        internal FSharpFunc<Statement, FSharpFunc<c, c>> statementFolder;
        internal FSharpFunc<Case, FSharpFunc<c, c>> caseFolder;
        internal FSharpFunc<CaseElse, FSharpFunc<c, c>> caseElseFolder;
        internal FSharpFunc<TypeDefinition, FSharpFunc<c, c>> typeDefinitionFolder;
        internal FSharpFunc<OptionValue, FSharpFunc<c, c>> optionValueFolder;
        internal FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> variableDeclarationFolder;
        /// <summary>
        /// A whole var section, as opposed to a single declaration in the slot above it.
        /// </summary>
        internal FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> variableDeclarationsFolder;
        internal FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> parameterDeclarationFolder;
        /// <summary>
        /// A procedure body: an optional local var section, the body statement and its positions.
        /// </summary>
        internal FSharpFunc<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpFunc<c, c>> procedureBodyFolder;
        internal FSharpFunc<ReturnType, FSharpFunc<c, c>> returnTypeFolder;
        /// <summary>
        /// A procedure header: annotations, scope, name, parameters, an optional return type and
        /// positions.
        /// </summary>
        internal FSharpFunc<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, FSharpFunc<c, c>> procedureHeaderFolder;
        internal FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> procedureDeclarationFolder;
        /// <summary>
        /// An event header has annotations, a name, parameters and positions, but no scope and no
        /// return type, unlike a procedure header.
        /// </summary>
        internal FSharpFunc<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> eventHeaderFolder;
        internal FSharpFunc<EventDeclaration, FSharpFunc<c, c>> eventDeclarationFolder;
        /// <summary>
        /// The code block shared by objects that carry code: global var sections, procedures,
        /// events and positions.
        /// </summary>
        internal FSharpFunc<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> codeFolder;
        internal FSharpFunc<Permission, FSharpFunc<c, c>> permissionFolder;
        /// <summary>
        /// Properties come in sequences, so this step runs for each sequence node as well as for
        /// each leaf property.
        /// </summary>
        internal FSharpFunc<Property, FSharpFunc<c, c>> propertyFolder;
        internal FSharpFunc<TableRelation, FSharpFunc<c, c>> tableRelationFolder;
        internal FSharpFunc<Condition, FSharpFunc<c, c>> conditionFolder;
        internal FSharpFunc<ConditionExpression, FSharpFunc<c, c>> conditionExpressionFolder;
        internal FSharpFunc<OrderByExpression, FSharpFunc<c, c>> orderByExpressionFolder;
        internal FSharpFunc<ViewExpression, FSharpFunc<c, c>> viewExpressionFolder;
        /// <summary>
        /// A codeunit body is a property block paired with a code tuple.
        /// </summary>
        internal FSharpFunc<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> codeunitBodyFolder;
        /// <summary>
        /// An interface body pairs properties with procedure declarations only, with no variables
        /// and no events.
        /// </summary>
        internal FSharpFunc<Tuple<Property, ProcedureDeclaration>, FSharpFunc<c, c>> interfaceBodyFolder;
        internal FSharpFunc<PageControl, FSharpFunc<c, c>> pageControlFolder;
        internal FSharpFunc<PageControlArea, FSharpFunc<c, c>> pageControlAreaFolder;
        internal FSharpFunc<PageLayout, FSharpFunc<c, c>> pageLayoutFolder;
        internal FSharpFunc<ConcretePageControl, FSharpFunc<c, c>> concretePageControlFolder;
        internal FSharpFunc<ConcreteControlChange, FSharpFunc<c, c>> concreteControlChangeFolder;
        internal FSharpFunc<PageActions, FSharpFunc<c, c>> pageActionsFolder;
        internal FSharpFunc<PageAction, FSharpFunc<c, c>> pageActionFolder;
        internal FSharpFunc<PageActionArea, FSharpFunc<c, c>> pageActionAreaFolder;
        internal FSharpFunc<ConcretePageAction, FSharpFunc<c, c>> concretePageActionFolder;
        internal FSharpFunc<ConcreteActionChange, FSharpFunc<c, c>> concreteActionChangeFolder;
        /// <summary>
        /// One page view: its identifier, its properties, an optional extension layout and
        /// positions.
        /// </summary>
        internal FSharpFunc<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpFunc<c, c>> pageViewFolder;
        internal FSharpFunc<AnalysisView, FSharpFunc<c, c>> analysisViewFolder;
        internal FSharpFunc<ConcreteViewChange, FSharpFunc<c, c>> concreteViewChangeFolder;
        internal FSharpFunc<ControlChange, FSharpFunc<c, c>> controlChangeFolder;
        internal FSharpFunc<ActionChange, FSharpFunc<c, c>> actionChangeFolder;
        internal FSharpFunc<ViewChange, FSharpFunc<c, c>> viewChangeFolder;
        internal FSharpFunc<AnalysisViewChange, FSharpFunc<c, c>> analysisViewChangeFolder;
        /// <summary>
        /// A page body with six parts: properties, then optional layout, actions, views and
        /// analysis views, then code.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> pageBodyFolder;
        /// <summary>
        /// The page extension body has the same six-part shape, with extension layout, actions,
        /// views and analysis views in the optional slots.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> pageExtensionBodyFolder;
        internal FSharpFunc<Key, FSharpFunc<c, c>> keyFolder;
        internal FSharpFunc<Keys, FSharpFunc<c, c>> keysFolder;
        internal FSharpFunc<Field, FSharpFunc<c, c>> fieldFolder;
        internal FSharpFunc<SystemField, FSharpFunc<c, c>> systemFieldFolder;
        /// <summary>
        /// The fields block of a table. The field slot above it receives the individual fields
        /// inside the block.
        /// </summary>
        internal FSharpFunc<Fields, FSharpFunc<c, c>> fieldsFolder;
        internal FSharpFunc<FieldGroup, FSharpFunc<c, c>> fieldGroupFolder;
        internal FSharpFunc<FieldGroups, FSharpFunc<c, c>> fieldGroupsFolder;
        /// <summary>
        /// A table body: properties, fields, keys, optional field groups and code.
        /// </summary>
        internal FSharpFunc<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> tableBodyFolder;
        /// <summary>
        /// A request page: properties, optional layout, optional actions, code, an identifier and
        /// positions.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<c, c>> requestPageFolder;
        /// <summary>
        /// The extension form of a request page, with extension layout and extension actions in
        /// place of layout and actions.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>, FSharpFunc<c, c>> requestPageExtensionFolder;
        internal FSharpFunc<DataSet, FSharpFunc<c, c>> dataSetFolder;
        internal FSharpFunc<ReportDataItem, FSharpFunc<c, c>> reportDataItemFolder;
        internal FSharpFunc<ReportDataItems, FSharpFunc<c, c>> reportDataItemsFolder;
        internal FSharpFunc<ReportDataItemElement, FSharpFunc<c, c>> reportDataItemElementFolder;
        internal FSharpFunc<ReportColumn, FSharpFunc<c, c>> reportColumnFolder;
        internal FSharpFunc<ReportElement, FSharpFunc<c, c>> reportElementFolder;
        internal FSharpFunc<Rendering, FSharpFunc<c, c>> renderingFolder;
        internal FSharpFunc<ReportLayout, FSharpFunc<c, c>> reportLayoutFolder;
        internal FSharpFunc<Labels, FSharpFunc<c, c>> labelsFolder;
        internal FSharpFunc<ReportLabel, FSharpFunc<c, c>> reportLabelFolder;
        /// <summary>
        /// A report body: properties, an optional dataset, an optional request page, optional
        /// rendering, optional labels and code.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> reportBodyFolder;
        /// <summary>
        /// A report extension body has the report body's shape, with dataset changes and a request
        /// page extension in the second and third slots.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> reportExtensionBodyFolder;
        internal FSharpFunc<DataSetChange, FSharpFunc<c, c>> dataSetChangeFolder;
        internal FSharpFunc<ConcreteDataSetChange, FSharpFunc<c, c>> concreteDataSetChangeFolder;
        internal FSharpFunc<QueryElements, FSharpFunc<c, c>> queryElementsFolder;
        internal FSharpFunc<QueryElement, FSharpFunc<c, c>> queryElementFolder;
        internal FSharpFunc<XmlPortSchema, FSharpFunc<c, c>> xmlPortSchemaFolder;
        internal FSharpFunc<XmlPortNode, FSharpFunc<c, c>> xmlPortNodeFolder;
        /// <summary>
        /// A query body is properties, the query elements and code, and none of its parts are
        /// optional.
        /// </summary>
        internal FSharpFunc<Tuple<Property, QueryElements, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> queryBodyFolder;
        /// <summary>
        /// An xmlport body: properties, an optional schema, an optional request page and code.
        /// </summary>
        internal FSharpFunc<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> xmlPortBodyFolder;
        internal FSharpFunc<EnumValue, FSharpFunc<c, c>> enumValueFolder;
        /// <summary>
        /// An enum body: properties paired with the enum value tree.
        /// </summary>
        internal FSharpFunc<Tuple<Property, EnumValue>, FSharpFunc<c, c>> enumBodyFolder;
        /// <summary>
        /// A control add-in body has properties, procedures and events, with no variables and no
        /// code tuple.
        /// </summary>
        internal FSharpFunc<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpFunc<c, c>> controlAddInBodyFolder;
        /// <summary>
        /// A .NET body pairs properties with the assembly declarations.
        /// </summary>
        internal FSharpFunc<Tuple<Property, DotNetAssembly>, FSharpFunc<c, c>> dotNetBodyFolder;
        internal FSharpFunc<DotNetAssembly, FSharpFunc<c, c>> dotNetAssemblyFolder;
        internal FSharpFunc<DotNetTypeDeclaration, FSharpFunc<c, c>> dotNetTypeDeclarationFolder;
        internal FSharpFunc<Annotation, FSharpFunc<c, c>> annotationFolder;
        /// <summary>
        /// The step at the root, applied to a whole AL object before any part of it is visited.
        /// </summary>
        internal FSharpFunc<AlObject, FSharpFunc<c, c>> navObjectFolder;
    }

    /// <summary>
    /// A context builder whose every callback leaves the context as it is; callers copy it and
    /// replace the callbacks they need.
    /// </summary>
    public static SyntaxFolder<c> IdentityContextBuilder<c>() => new SyntaxFolder<c>(
            IdentityStep<Expression, c>.Instance,
            IdentityStep<Statement, c>.Instance,
            IdentityStep<Case, c>.Instance,
            IdentityStep<CaseElse, c>.Instance,
            IdentityStep<TypeDefinition, c>.Instance,
            IdentityStep<OptionValue, c>.Instance,
            IdentityStep<VariableDeclaration, c>.Instance,
            IdentityStep<VariableDeclarations, c>.Instance,
            IdentityStep<ParameterDeclaration, c>.Instance,
            IdentityStep<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<ReturnType, c>.Instance,
            IdentityStep<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<ProcedureDeclaration, c>.Instance,
            IdentityStep<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<EventDeclaration, c>.Instance,
            IdentityStep<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<Permission, c>.Instance,
            IdentityStep<Property, c>.Instance,
            IdentityStep<TableRelation, c>.Instance,
            IdentityStep<Condition, c>.Instance,
            IdentityStep<ConditionExpression, c>.Instance,
            IdentityStep<OrderByExpression, c>.Instance,
            IdentityStep<ViewExpression, c>.Instance,
            IdentityStep<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Tuple<Property, ProcedureDeclaration>, c>.Instance,
            IdentityStep<PageControl, c>.Instance,
            IdentityStep<PageControlArea, c>.Instance,
            IdentityStep<PageLayout, c>.Instance,
            IdentityStep<ConcretePageControl, c>.Instance,
            IdentityStep<ConcreteControlChange, c>.Instance,
            IdentityStep<PageActions, c>.Instance,
            IdentityStep<PageAction, c>.Instance,
            IdentityStep<PageActionArea, c>.Instance,
            IdentityStep<ConcretePageAction, c>.Instance,
            IdentityStep<ConcreteActionChange, c>.Instance,
            IdentityStep<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<AnalysisView, c>.Instance,
            IdentityStep<ConcreteViewChange, c>.Instance,
            IdentityStep<ControlChange, c>.Instance,
            IdentityStep<ActionChange, c>.Instance,
            IdentityStep<ViewChange, c>.Instance,
            IdentityStep<AnalysisViewChange, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Key, c>.Instance,
            IdentityStep<Keys, c>.Instance,
            IdentityStep<Field, c>.Instance,
            IdentityStep<SystemField, c>.Instance,
            IdentityStep<Fields, c>.Instance,
            IdentityStep<FieldGroup, c>.Instance,
            IdentityStep<FieldGroups, c>.Instance,
            IdentityStep<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, c>.Instance,
            IdentityStep<DataSet, c>.Instance,
            IdentityStep<ReportDataItem, c>.Instance,
            IdentityStep<ReportDataItems, c>.Instance,
            IdentityStep<ReportDataItemElement, c>.Instance,
            IdentityStep<ReportColumn, c>.Instance,
            IdentityStep<ReportElement, c>.Instance,
            IdentityStep<Rendering, c>.Instance,
            IdentityStep<ReportLayout, c>.Instance,
            IdentityStep<Labels, c>.Instance,
            IdentityStep<ReportLabel, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<DataSetChange, c>.Instance,
            IdentityStep<ConcreteDataSetChange, c>.Instance,
            IdentityStep<QueryElements, c>.Instance,
            IdentityStep<QueryElement, c>.Instance,
            IdentityStep<XmlPortSchema, c>.Instance,
            IdentityStep<XmlPortNode, c>.Instance,
            IdentityStep<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, c>.Instance,
            IdentityStep<EnumValue, c>.Instance,
            IdentityStep<Tuple<Property, EnumValue>, c>.Instance,
            IdentityStep<Tuple<Property, ProcedureDeclaration, EventDeclaration>, c>.Instance,
            IdentityStep<Tuple<Property, DotNetAssembly>, c>.Instance,
            IdentityStep<DotNetAssembly, c>.Instance,
            IdentityStep<DotNetTypeDeclaration, c>.Instance,
            IdentityStep<Annotation, c>.Instance,
            IdentityStep<AlObject, c>.Instance);

    /// <summary>A callback that ignores its node and returns the context unchanged.</summary>
    [Serializable]
    internal sealed class IdentityStep<n, a> : FSharpFunc<n, FSharpFunc<a, a>>
    {
        /// <summary>
        /// The class holds no state, so one instance per pair of node type and context type is
        /// shared by every identity builder.
        /// </summary>
        internal static readonly IdentityStep<n, a> Instance = new IdentityStep<n, a>();

        /// <summary>
        /// The node argument is never read, so the same IdentityFunction instance is returned for
        /// every node and nothing is allocated per call.
        /// </summary>
        public override FSharpFunc<a, a> Invoke(n node) => IdentityFunction<a>.Instance;
    }
}
