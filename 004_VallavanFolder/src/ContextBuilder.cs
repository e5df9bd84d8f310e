/*
 * Exposes, as read-only properties, a set of curried folding functions over the syntax tree, one
 * per node kind, each taking a node and then a context of type c and returning a context of type
 * c. Because every function has the shape node to (c to c), a caller can pass the context returned
 * for one node into the call for the next, threading one accumulated value through a walk. Each
 * getter returns a stored member without wrapping it, and no folding work runs until a caller
 * invokes the returned function.
 */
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
        /// Call it as fExpression.Invoke(expr).Invoke(ctx): the first Invoke fixes the node and the
        /// second applies the result to the incoming context.
        /// </summary>
        public FSharpFunc<Expression, FSharpFunc<c, c>> fExpression => expressionFolder;

        public FSharpFunc<Statement, FSharpFunc<c, c>> fStatement => statementFolder;

        public FSharpFunc<Case, FSharpFunc<c, c>> fCase => caseFolder;

        public FSharpFunc<CaseElse, FSharpFunc<c, c>> fCaseElse => caseElseFolder;

        public FSharpFunc<TypeDefinition, FSharpFunc<c, c>> fTypeDefinition => typeDefinitionFolder;

        public FSharpFunc<OptionValue, FSharpFunc<c, c>> fOptionValue => optionValueFolder;

        public FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> fVariableDeclaration => variableDeclarationFolder;

        public FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> fVariableDeclarations => variableDeclarationsFolder;

        public FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> fParameterDeclaration => parameterDeclarationFolder;

        /// <summary>
        /// The procedure body is passed as a tuple of optional variable declarations, the body
        /// statement and positions. An absent declaration list arrives as FSharpOption None, which
        /// is null when seen from C#.
        /// </summary>
        public FSharpFunc<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureBody => procedureBodyFolder;

        public FSharpFunc<ReturnType, FSharpFunc<c, c>> fReturnType => returnTypeFolder;

        /// <summary>
        /// The header tuple order is annotations, scope, name, parameters, optional return type and
        /// positions. fEventHeader uses the same shape without the scope and return type.
        /// </summary>
        public FSharpFunc<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, FSharpFunc<c, c>> fProcedureHeader => procedureHeaderFolder;

        public FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> fProcedureDeclaration => procedureDeclarationFolder;

        public FSharpFunc<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fEventHeader => eventHeaderFolder;

        public FSharpFunc<EventDeclaration, FSharpFunc<c, c>> fEventDeclaration => eventDeclarationFolder;

        /// <summary>
        /// This four-part tuple of variable declaration lists, procedures, events and positions is
        /// the shared code section. It reappears as the last component of fCodeunitBody, fPageBody,
        /// fPageExtensionBody and fTableBody, and as the fourth component of fRequestPage.
        /// </summary>
        public FSharpFunc<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpFunc<c, c>> fCode => codeFolder;

        public FSharpFunc<Permission, FSharpFunc<c, c>> fPermission => permissionFolder;

        public FSharpFunc<Property, FSharpFunc<c, c>> fProperty => propertyFolder;

        public FSharpFunc<TableRelation, FSharpFunc<c, c>> fTableRelation => tableRelationFolder;

        public FSharpFunc<Condition, FSharpFunc<c, c>> fCondition => conditionFolder;

        public FSharpFunc<ConditionExpression, FSharpFunc<c, c>> fConditionExpression => conditionExpressionFolder;

        public FSharpFunc<OrderByExpression, FSharpFunc<c, c>> fOrderByExpression => orderByExpressionFolder;

        public FSharpFunc<ViewExpression, FSharpFunc<c, c>> fViewExpression => viewExpressionFolder;

        /// <summary>
        /// Pairs the object's Property with its code section. Item2 has the same type as fCode's
        /// input, so it can be handed to fCode unchanged.
        /// </summary>
        public FSharpFunc<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fCodeunitBody => codeunitBodyFolder;

        /// <summary>
        /// Interface bodies carry only properties and procedures, with no variable, event or
        /// position components.
        /// </summary>
        public FSharpFunc<Tuple<Property, ProcedureDeclaration>, FSharpFunc<c, c>> fInterfaceBody => interfaceBodyFolder;

        public FSharpFunc<PageControl, FSharpFunc<c, c>> fPageControl => pageControlFolder;

        public FSharpFunc<PageControlArea, FSharpFunc<c, c>> fPageControlArea => pageControlAreaFolder;

        public FSharpFunc<PageLayout, FSharpFunc<c, c>> fPageLayout => pageLayoutFolder;

        public FSharpFunc<ConcretePageControl, FSharpFunc<c, c>> fConcretePageControl => concretePageControlFolder;

        public FSharpFunc<ConcreteControlChange, FSharpFunc<c, c>> fConcreteControlChange => concreteControlChangeFolder;

        public FSharpFunc<PageActions, FSharpFunc<c, c>> fPageActions => pageActionsFolder;

        public FSharpFunc<PageAction, FSharpFunc<c, c>> fPageAction => pageActionFolder;

        public FSharpFunc<PageActionArea, FSharpFunc<c, c>> fPageActionArea => pageActionAreaFolder;

        public FSharpFunc<ConcretePageAction, FSharpFunc<c, c>> fConcretePageAction => concretePageActionFolder;

        public FSharpFunc<ConcreteActionChange, FSharpFunc<c, c>> fConcreteActionChange => concreteActionChangeFolder;

        /// <summary>
        /// A page view takes a name, properties, an optional PageExtensionLayout and positions. An
        /// absent layout arrives as None.
        /// </summary>
        public FSharpFunc<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpFunc<c, c>> fPageView => pageViewFolder;

        public FSharpFunc<AnalysisView, FSharpFunc<c, c>> fAnalysisView => analysisViewFolder;

        public FSharpFunc<ConcreteViewChange, FSharpFunc<c, c>> fConcreteViewChange => concreteViewChangeFolder;

        public FSharpFunc<ControlChange, FSharpFunc<c, c>> fControlChange => controlChangeFolder;

        public FSharpFunc<ActionChange, FSharpFunc<c, c>> fActionChange => actionChangeFolder;

        public FSharpFunc<ViewChange, FSharpFunc<c, c>> fViewChange => viewChangeFolder;

        public FSharpFunc<AnalysisViewChange, FSharpFunc<c, c>> fAnalysisViewChange => analysisViewChangeFolder;

        /// <summary>
        /// Each optional section (layout, actions, views and analysis views) may be None. The code
        /// section is the sixth component and is not optional.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageBody => pageBodyFolder;

        /// <summary>
        /// Mirrors fPageBody but uses the PageExtension variants of layout, actions, views and
        /// analysis views. Because those types differ, one function cannot serve both bodies.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fPageExtensionBody => pageExtensionBodyFolder;

        public FSharpFunc<Key, FSharpFunc<c, c>> fKey => keyFolder;

        public FSharpFunc<Keys, FSharpFunc<c, c>> fKeys => keysFolder;

        public FSharpFunc<Field, FSharpFunc<c, c>> fField => fieldFolder;

        public FSharpFunc<SystemField, FSharpFunc<c, c>> fSystemField => systemFieldFolder;

        public FSharpFunc<Fields, FSharpFunc<c, c>> fFields => fieldsFolder;

        public FSharpFunc<FieldGroup, FSharpFunc<c, c>> fFieldGroup => fieldGroupFolder;

        public FSharpFunc<FieldGroups, FSharpFunc<c, c>> fFieldGroups => fieldGroupsFolder;

        /// <summary>
        /// Fields and Keys are required, FieldGroups is optional, and the code section is the fifth
        /// component.
        /// </summary>
        public FSharpFunc<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<c, c>> fTableBody => tableBodyFolder;

        /// <summary>
        /// Unlike the other bodies, the request page tuple puts the code section before an
        /// Identifier and positions. C# callers therefore read it as Item4 rather than as the last
        /// item.
        /// </summary>
        public FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<c, c>> fRequestPage => requestPageFolder;
    }
}
