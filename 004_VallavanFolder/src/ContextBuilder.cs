using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class ContextBuilder
{
    public sealed partial class SyntaxFolder<c>
    {
        /// <summary>
        /// Each accessor returns a curried callback, node then state, giving the new state. A
        /// caller applies it in two steps, as f.Invoke(node).Invoke(state), and must thread the
        /// returned state into the next call, because the state type c is never mutated in place
        /// here.
        /// </summary>
        public FSharpFunc<Expression, FSharpFunc<c, c>> fExpression => _fExpression;

        public FSharpFunc<Statement, FSharpFunc<c, c>> fStatement => _fStatement;

        public FSharpFunc<Case, FSharpFunc<c, c>> fCase => _fCase;

        public FSharpFunc<CaseElse, FSharpFunc<c, c>> fCaseElse => _fCaseElse;

        public FSharpFunc<TypeDefinition, FSharpFunc<c, c>> fTypeDefinition => _fTypeDefinition;

        public FSharpFunc<OptionValue, FSharpFunc<c, c>> fOptionValue => _fOptionValue;

        public FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> fVariableDeclaration => _fVariableDeclaration;

        public FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> fVariableDeclarations => _fVariableDeclarations;

        public FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> fParameterDeclaration => _fParameterDeclaration;

        /// <summary>
        /// The tuple holds optional local declarations, the body statement and positions. A
        /// procedure without a var section arrives as an empty option, not as an empty declarations
        /// node.
        /// </summary>
        public FSharpFunc<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureBody => _fProcedureBody;

        public FSharpFunc<ReturnType, FSharpFunc<c, c>> fReturnType => _fReturnType;

        /// <summary>
        /// Items follow the header's written order: annotations, scope, name, parameters, optional
        /// return type, positions. A procedure with no return type gets an empty option.
        /// </summary>
        public FSharpFunc<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureHeader => _fProcedureHeader;

        public FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> fProcedureDeclaration => _fProcedureDeclaration;

        public FSharpFunc<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fEventHeader => _fEventHeader;

        public FSharpFunc<EventDeclaration, FSharpFunc<c, c>> fEventDeclaration => _fEventDeclaration;

        /// <summary>
        /// This tuple shape, with global declarations, procedures, events and positions, recurs as
        /// the last item of the codeunit, page, page extension, table and request page bodies. A
        /// change to it must be made in every one of those signatures.
        /// </summary>
        public FSharpFunc<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fCode => _fCode;

        public FSharpFunc<Permission, FSharpFunc<c, c>> fPermission => _fPermission;

        public FSharpFunc<Property, FSharpFunc<c, c>> fProperty => _fProperty;

        public FSharpFunc<TableRelation, FSharpFunc<c, c>> fTableRelation => _fTableRelation;

        public FSharpFunc<Condition, FSharpFunc<c, c>> fCondition => _fCondition;

        public FSharpFunc<ConditionExpression, FSharpFunc<c, c>> fConditionExpression => _fConditionExpression;

        public FSharpFunc<OrderByExpression, FSharpFunc<c, c>> fOrderByExpression => _fOrderByExpression;

        public FSharpFunc<ViewExpression, FSharpFunc<c, c>> fViewExpression => _fViewExpression;

        /// <summary>
        /// The codeunit body pairs its properties with the shared code tuple, so the same callback
        /// shape handles both parts.
        /// </summary>
        public FSharpFunc<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fCodeunitBody => _fCodeunitBody;

        public FSharpFunc<Tuple<Property, ProcedureDeclaration>, FSharpFunc<c, c>> fInterfaceBody => _fInterfaceBody;

        public FSharpFunc<PageControl, FSharpFunc<c, c>> fPageControl => _fPageControl;

        public FSharpFunc<PageControlArea, FSharpFunc<c, c>> fPageControlArea => _fPageControlArea;

        public FSharpFunc<PageLayout, FSharpFunc<c, c>> fPageLayout => _fPageLayout;

        public FSharpFunc<ConcretePageControl, FSharpFunc<c, c>> fConcretePageControl => _fConcretePageControl;

        public FSharpFunc<ConcreteControlChange, FSharpFunc<c, c>> fConcreteControlChange => _fConcreteControlChange;

        public FSharpFunc<PageActions, FSharpFunc<c, c>> fPageActions => _fPageActions;

        public FSharpFunc<PageAction, FSharpFunc<c, c>> fPageAction => _fPageAction;

        public FSharpFunc<PageActionArea, FSharpFunc<c, c>> fPageActionArea => _fPageActionArea;

        public FSharpFunc<ConcretePageAction, FSharpFunc<c, c>> fConcretePageAction => _fConcretePageAction;

        public FSharpFunc<ConcreteActionChange, FSharpFunc<c, c>> fConcreteActionChange => _fConcreteActionChange;

        public FSharpFunc<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpFunc<c, c>> fPageView => _fPageView;

        public FSharpFunc<AnalysisView, FSharpFunc<c, c>> fAnalysisView => _fAnalysisView;

        public FSharpFunc<ConcreteViewChange, FSharpFunc<c, c>> fConcreteViewChange => _fConcreteViewChange;

        public FSharpFunc<ControlChange, FSharpFunc<c, c>> fControlChange => _fControlChange;

        public FSharpFunc<ActionChange, FSharpFunc<c, c>> fActionChange => _fActionChange;

        public FSharpFunc<ViewChange, FSharpFunc<c, c>> fViewChange => _fViewChange;

        public FSharpFunc<AnalysisViewChange, FSharpFunc<c, c>> fAnalysisViewChange => _fAnalysisViewChange;

        /// <summary>
        /// Layout, actions, views and analysis views are each optional, so a page that declares
        /// none of them passes empty options rather than empty nodes.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageBody => _fPageBody;

        /// <summary>
        /// This mirrors the page body but takes the extension variants of each section. Page and
        /// page extension bodies are therefore not interchangeable.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageExtensionBody => _fPageExtensionBody;

        public FSharpFunc<Key, FSharpFunc<c, c>> fKey => _fKey;

        public FSharpFunc<Keys, FSharpFunc<c, c>> fKeys => _fKeys;

        public FSharpFunc<Field, FSharpFunc<c, c>> fField => _fField;

        public FSharpFunc<SystemField, FSharpFunc<c, c>> fSystemField => _fSystemField;

        public FSharpFunc<Fields, FSharpFunc<c, c>> fFields => _fFields;

        public FSharpFunc<FieldGroup, FSharpFunc<c, c>> fFieldGroup => _fFieldGroup;

        public FSharpFunc<FieldGroups, FSharpFunc<c, c>> fFieldGroups => _fFieldGroups;

        /// <summary>
        /// Fields and keys are required here, while field groups are optional.
        /// </summary>
        public FSharpFunc<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fTableBody => _fTableBody;

        /// <summary>
        /// Unlike the other bodies, the code tuple sits in the middle, followed by an identifier
        /// and positions. Positional access must follow this order.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<c, c>> fRequestPage => _fRequestPage;
    }
}
