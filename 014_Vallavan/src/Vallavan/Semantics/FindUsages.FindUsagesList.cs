/*
 * Builds a fold configuration for the syntax tree in which every callback discards its inputs and
 * returns unit, so folding with it only walks the tree. It roots a node path at the source object
 * and then sends the search down one of two branches: a list of built-in function names, or any
 * other declaration target. Both branches get the same root path, the same callbacks and one
 * shared result list, and that list is returned as a read-only view. The generic Ignore helpers
 * build the curried F# functions each callback slot needs, one helper for each arity. The tuple
 * aliases at the top only shorten the long nested type arguments those slots require.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;
using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;
using ObjectMembers = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ProcedureBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using LayoutChange = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPage = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPageExtension = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Semantics;

public static partial class FindUsages
{

    /// <summary>
    /// Returns every Link that the two search helpers add to the shared usages list. The method
    /// does all its work eagerly and contains no yield, so its argument checks and the whole search
    /// run at call time, not when the result is first enumerated. Only options.target picks the
    /// branch. A SystemFunctions target goes to the name-based search; every other target goes to
    /// the declaration search, together with the flag computed from the source object's type.
    /// </summary>
    public static IEnumerable<Link> FindUsagesList(FindUsageOptions options)
    {
        // The root step combines the source module guid and the source object's symbol id, and
        // both branches below start from this same path. In each combiner constructor that
        // follows, arguments are matched by position. Each Ignore call must therefore stand in the
        // slot it fills and repeat that slot's parameter types exactly, because FSharpFunc is a
        // class and its type arguments do not vary. To add a node kind, add an Ignore of the
        // matching arity at the matching position. In every slot the first type argument is
        // NodePath, and every Folded argument also has Unit as its result type.
        var topNodePath = NodePath.NewTop(new ObjectMetadataStep(options.sourceModuleGuid, options.sourceObjectSymbolId));

        /* combiners that only drive the traversal of the syntax tree; every visited node yields unit */

        var combiners = new Combiners<NodePath, Unit>(
            new StmtCombiners<NodePath, Unit>(
                Ignore<NodePath, Folded<Statement, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, AssignOperator, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Case, Unit>, Folded<CaseElse, Unit>, Positions>(),
                Ignore<NodePath, Folded<Case, Unit>, Folded<Case, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Statement, Unit>, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, ForDirection, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Positions>(),
                Ignore<NodePath, Folded<Statement, Unit>, Positions>()
            ),

            new ExpCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Identifier>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<QualifiedName, Unit>>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, Positions>(),
                Ignore<NodePath, int, Positions>(),
                Ignore<NodePath, UnaryOperator, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, BinaryOperator, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, string, Positions>(),
                Ignore<NodePath, Positions>()
            ),

            new CodeCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Tuple<VariableDeclaration, VariableScope>, Unit>, Folded<Tuple<VariableDeclaration, VariableScope>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<TypeDefinition, Unit>, VariableScope, Positions>(),
                Ignore<NodePath, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, Unit>, Positions>(),
                Ignore<NodePath, Folded<VariableDeclarations, Unit>, Folded<FSharpList<VariableDeclarations>, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ParameterDeclaration, Unit>, Folded<ParameterDeclaration, Unit>, Positions>(),
                Ignore<NodePath, ParameterEvaluation, Identifier, Folded<TypeDefinition, Unit>, Positions>(),
                Ignore<NodePath, FSharpOption<Folded<VariableDeclarations, Unit>>, Folded<Statement, Unit>, Positions>(),
                Ignore<NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<Annotation>, Unit>, ProcedureScope, Identifier, Folded<ParameterDeclaration, Unit>, Folded<FSharpOption<ReturnType>, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ProcedureDeclaration, Unit>, Folded<ProcedureDeclaration, Unit>>(),
                Ignore<NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, Positions>, Unit>, FSharpOption<Folded<ProcedureBody, Unit>>, Positions>(),
                Ignore<NodePath, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<EventDeclaration, Unit>, Folded<EventDeclaration, Unit>>(),
                Ignore<NodePath, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, Positions>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<VariableDeclarations>, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, Positions>(),
                Ignore<NodePath, TypeDefinition, Folded<QualifiedName, Unit>, Positions>(),
                Ignore<NodePath, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, Positions>(),
                Ignore<NodePath, OptionValue>(),
                Ignore<NodePath, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<FSharpOption<Identifier>>, Unit>>(),
                Ignore<NodePath, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, Unit>, Positions>(),
                Ignore<NodePath, TypeDefinition, Folded<TypeDefinition, Unit>, Folded<TypeDefinition, Unit>, Positions>(),
                Ignore<NodePath, TypeDefinition, Folded<TypeDefinition, Unit>, Positions>(),
                Ignore<NodePath, TypeDefinition>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Positions>(),
                Ignore<NodePath, Folded<Annotation, Unit>, Folded<FSharpList<Annotation>, Unit>>()
            ),

            new PropertyCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Permission, Unit>, Folded<Permission, Unit>, Positions>(),
                Ignore<NodePath, Property, PermissionInfo, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Positions>(),
                Ignore<NodePath, Property, Identifier, string, Positions>(),
                Ignore<NodePath, Property, Identifier, string, Positions>(),
                Ignore<NodePath, Property, Identifier, FSharpList<string>, Positions>(),
                Ignore<NodePath, Property, Identifier, string, FSharpOption<LabelAttributes>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, FSharpList<IdentifierEqualsString>, Positions>(),
                Ignore<NodePath, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, Positions>(),
                Ignore<NodePath, Property, Identifier, int, Positions>(),
                Ignore<NodePath, Property, Identifier, bool, Positions>(),
                Ignore<NodePath, Property, Identifier, ObjectReference, Positions>(),
                Ignore<NodePath, Property, Identifier, FSharpList<ObjectReference>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<Permission, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<Expression, Unit>, Position, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<Expression, Unit>, Position, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<FSharpList<TableRelation>, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<ViewExpression, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<FSharpList<OrderByExpression>, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<FSharpList<Condition>, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<CalcFormula, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<FSharpList<Identifier>, Unit>, Positions>(),
                Ignore<NodePath, Property, Identifier, Folded<Identifier, Unit>, Positions>(),
                Ignore<NodePath, Property, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, Folded<FSharpOption<ReturnType>, Unit>, Folded<ProcedureBody, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<TableRelation, Unit>, Folded<FSharpList<TableRelation>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<Condition>, Unit>, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>>(),
                Ignore<NodePath, Folded<Condition, Unit>, Folded<FSharpList<Condition>, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<ConditionExpression, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>>(),
                Ignore<NodePath, Folded<FilterExpression, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>>(),
                Ignore<NodePath, string, Folded<Expression, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>>(),
                Ignore<NodePath, Folded<Expression, Unit>, string, Folded<Expression, Unit>>(),
                Ignore<NodePath, Folded<FilterExpression, Unit>, string, Folded<FilterExpression, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, FSharpOption<FieldFilterExpressionExtra>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Identifier, Unit>>(),
                Ignore<NodePath, CalcMethod, bool, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>>(),
                Ignore<NodePath, Folded<OrderByExpression, Unit>, Folded<FSharpList<OrderByExpression>, Unit>>(),
                Ignore<NodePath, SortDirection, Folded<FSharpList<Identifier>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<Identifier>, Unit>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, Unit>>()
            ),

            new PageCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<PageControl, Unit>, Folded<PageControl, Unit>>(),
                Ignore<NodePath, Folded<ConcretePageControl, Unit>, Positions>(),
                Ignore<NodePath, Folded<PageControl, Unit>, Positions>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position>(),
                Ignore<NodePath, Identifier, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, ObjectReference, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, ObjectReference, Folded<Property, Unit>>(),
                Ignore<NodePath, PageGroupKind, Identifier, Folded<Property, Unit>, Folded<PageControl, Unit>, Folded<PageAction, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<PageControlArea, Unit>, Folded<PageControlArea, Unit>>(),
                Ignore<NodePath, Identifier, Folded<PageControl, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<PageAction, Unit>, Folded<PageAction, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>, Folded<PageAction, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Folded<ConcretePageAction, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<PageActionArea, Unit>, Folded<PageActionArea, Unit>>(),
                Ignore<NodePath, Identifier, Folded<PageAction, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, Positions>(),
                Ignore<NodePath, Folded<LayoutChange, Unit>, Folded<FSharpList<LayoutChange>, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<AnalysisView, Unit>, Folded<FSharpList<AnalysisView>, Unit>>(),
                Ignore<NodePath, Folded<PageActionArea, Unit>, Positions>(),
                Ignore<NodePath, Folded<PageControlArea, Unit>, Positions>(),
                Ignore<NodePath, Folded<FSharpList<LayoutChange>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<AnalysisView>, Unit>>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<PageLayout, Unit>>, FSharpOption<Folded<PageActions, Unit>>, Folded<ObjectMembers, Unit>, Identifier, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, Folded<ObjectMembers, Unit>, Identifier, Positions>(),
                Ignore<NodePath, Folded<ConcreteControlChange, Unit>, Positions>(),
                Ignore<NodePath, Positioning, Folded<Identifier, Unit>, Folded<PageControl, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ControlChange, Unit>, Folded<ControlChange, Unit>>(),
                Ignore<NodePath, Folded<ControlChange, Unit>>(),
                Ignore<NodePath, Folded<ConcreteActionChange, Unit>, Positions>(),
                Ignore<NodePath, Positioning, Folded<Identifier, Unit>, Folded<PageAction, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ActionChange, Unit>, Folded<ActionChange, Unit>>(),
                Ignore<NodePath, Folded<ActionChange, Unit>>(),
                Ignore<NodePath, Folded<ConcreteViewChange, Unit>, Positions>(),
                Ignore<NodePath, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<LayoutChange>, Unit>, Identifier>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ViewChange, Unit>, Folded<ViewChange, Unit>>(),
                Ignore<NodePath, Folded<ViewChange, Unit>>(),
                Ignore<NodePath, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<AnalysisView>, Unit>, Identifier>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier>(),
                Ignore<NodePath, Folded<AnalysisViewChange, Unit>, Folded<FSharpList<AnalysisViewChange>, Unit>>(),
                Ignore<NodePath, Folded<FSharpList<AnalysisViewChange>, Unit>>()
            ),

            new ReportCombiners<NodePath, Unit>(
                Ignore<NodePath, Folded<ReportDataItems, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ReportDataItems, Unit>, Folded<ReportDataItems, Unit>>(),
                Ignore<NodePath, Identifier, ObjectReference, Folded<ReportDataItemElement, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ReportColumns, Unit>, Folded<ReportColumns, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ReportDataItemElement, Unit>, Folded<ReportDataItemElement, Unit>>(),
                Ignore<NodePath, Folded<ReportElement, Unit>>(),
                Ignore<NodePath, Folded<ReportLayout, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ReportLayout, Unit>, Folded<ReportLayout, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Folded<ReportLabel, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<ReportLabel, Unit>, Folded<ReportLabel, Unit>>(),
                Ignore<NodePath, Identifier, string, FSharpOption<LabelAttributes>, Positions>(),
                Ignore<NodePath, Identifier, FSharpList<IdentifierEqualsString>, Positions>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<ReportColumns, Unit>>(),
                Ignore<NodePath, Positioning, Folded<Identifier, Unit>, Folded<ReportDataItems, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<DataSetChange, Unit>, Folded<DataSetChange, Unit>>(),
                Ignore<NodePath, Folded<ConcreteDataSetChange, Unit>, Positions>()
            ),

            new TableCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<Key, Unit>, Folded<Key, Unit>>(),
                Ignore<NodePath, bool, Identifier, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<Key, Unit>, Positions>(),
                Ignore<NodePath, Folded<Field, Unit>, Folded<Field, Unit>>(),
                Ignore<NodePath, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, SystemField>(),
                Ignore<NodePath, Folded<SystemField, Unit>, Folded<FSharpList<SystemField>, Unit>>(),
                Ignore<NodePath, Folded<Identifier, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<Field, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<FieldGroup, Unit>, Folded<FieldGroup, Unit>>(),
                Ignore<NodePath, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<Identifier, Unit>, FieldGroupModification, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<FieldGroup, Unit>, Positions>()
            ),

            new QueryCombiners<NodePath, Unit>(
                Ignore<NodePath, Folded<QueryElement, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<QueryElement, Unit>, Folded<QueryElement, Unit>>(),
                Ignore<NodePath, Folded<AbstractQueryElement, Unit>, Positions>(),
                Ignore<NodePath, Identifier, ObjectReference, Folded<QueryElement, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Identifier, Folded<FSharpOption<Identifier>, Unit>, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>, Positions>()
            ),

            new XmlPortCombiners<NodePath, Unit>(
                Ignore<NodePath, Folded<XmlPortNode, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<XmlPortNode, Unit>, Folded<XmlPortNode, Unit>>(),
                Ignore<NodePath, Folded<AbstractXmlPortNode, Unit>, Positions>(),
                Ignore<NodePath, Identifier, ObjectReference, Folded<XmlPortNode, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<XmlPortNode, Unit>, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Folded<XmlPortNode, Unit>, Folded<Property, Unit>, Position>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position>()
            ),

            new EnumCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<EnumValue, Unit>, Folded<EnumValue, Unit>>(),
                Ignore<NodePath, int, Identifier, Folded<Property, Unit>, Positions>()
            ),

            new DotNetCombiners<NodePath, Unit>(
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<DotNetAssembly, Unit>, Folded<DotNetAssembly, Unit>>(),
                Ignore<NodePath, Identifier, Folded<Property, Unit>, Folded<DotNetTypeDeclaration, Unit>, Positions>(),
                Ignore<NodePath>(),
                Ignore<NodePath, Folded<DotNetTypeDeclaration, Unit>, Folded<DotNetTypeDeclaration, Unit>>(),
                Ignore<NodePath, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, Unit>, Positions>()
            ),

            new ObjectCombiners<NodePath, Unit>(
                Ignore<NodePath, Folded<Property, Unit>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<ProcedureDeclaration, Unit>>(),
                Ignore<NodePath, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<PageLayout, Unit>>, FSharpOption<Folded<PageActions, Unit>>, FSharpOption<Folded<PageViews, Unit>>, FSharpOption<Folded<AnalysisViews, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>, FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>, FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>>(),
                Ignore<NodePath, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<DataSet, Unit>>, FSharpOption<Folded<RequestPage, Unit>>, FSharpOption<Folded<Rendering, Unit>>, FSharpOption<Folded<Labels, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<RequestPage>, FSharpOption<Rendering>, FSharpOption<Labels>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<DataSetChanges, Unit>>, FSharpOption<Folded<RequestPageExtension, Unit>>, FSharpOption<Folded<Rendering, Unit>>, FSharpOption<Folded<Labels, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<RequestPageExtension>, FSharpOption<Rendering>, FSharpOption<Labels>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<Fields, Unit>, Folded<Keys, Unit>, FSharpOption<Folded<FieldGroups, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, ObjectMembers>, Unit>, Folded<FSharpList<SystemField>, Unit>, Positions>(),
                Ignore<NodePath, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<QueryElements, Unit>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, Folded<Tuple<Property, QueryElements, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, FSharpOption<Folded<XmlPortSchema, Unit>>, FSharpOption<Folded<RequestPage, Unit>>, Folded<ObjectMembers, Unit>>(),
                Ignore<NodePath, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<RequestPage>, ObjectMembers>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>>(),
                Ignore<NodePath, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<EnumValue, Unit>>(),
                Ignore<NodePath, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, Unit>, Positions>(),
                Ignore<NodePath, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, Unit>, Positions>(),
                Ignore<NodePath, string, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, string, ObjectReference, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, int, string, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, int, string, ObjectReference, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, string, Folded<Property, Unit>, Positions>(),
                Ignore<NodePath, Folded<Property, Unit>, Folded<DotNetAssembly, Unit>>(),
                Ignore<NodePath, string, Folded<Tuple<Property, DotNetAssembly>, Unit>, Positions>()
            )
        );

        // Read once from the source object kind. The built-in function branch never uses it.
        var isVariableSearch = options.sourceAlObject.NameReference.Type == ObjectType.Query;

        // The result array that holds all usages of object or variable that user requests
        var usages = new List<Link>();

        // Copied into a local so the same value can be both pattern-tested and passed on unchanged
        // to the declaration search in the else branch.
        var target = options.target;
        // The type test matches only the SystemFunctions case of DeclarationSearch. Every other
        // value of target, including any other case of that union, falls through to the else
        // branch. On a match, builtInFunctions holds the case object, and its Item carries the
        // list of references to search for.
        if (target is DeclarationSearch.SystemFunctions builtInFunctions)
        {
            // functions is an F# list of DeclarationReference, as the Map call below expects. It
            // is read once here, checked for emptiness, and then only its names are passed on.
            var functions = builtInFunctions.Item;
            // The target-object check comes before the list check, so a call with neither a target
            // object nor any functions fails with the first message, not the second. Both checks
            // run before any search helper is called, so a throw leaves usages empty and nothing
            // is returned.
            if (options.targetObject.IsNone)
            {
                // A plain System.Exception, so callers cannot catch this case by a narrower
                // exception type. They can only tell it apart from the empty-list failure by its
                // message.
                throw new Exception("FindUsages called without target object reference");
            }
            // Length on an F# list counts the elements by walking the list. An empty list gives
            // zero and stops the search here, instead of starting a name search with nothing to
            // look for.
            if (functions.Length == 0)
            {
                // Raised only when a target object is present but the function list is empty,
                // because the check above has already handled the missing-object case.
                throw new Exception("FindUsages built-in function search called with empty list of built-in functions");
            }
            // Map builds a new F# list holding each reference's name field, in the same order as
            // the references and with duplicates kept. Two references named x and y become the
            // list [x; y]; two references that share the name x give [x; x]. FromConverter wraps
            // the C# lambda as the FSharpFunc that ListModule.Map requires. The isVariableSearch
            // flag is not passed on this branch, but the root path, the combiners and the shared
            // usages list are the same objects the other branch would receive.
            FindAllUsages(options, topNodePath, combiners,
                ListModule.Map(FSharpFunc<DeclarationReference, string>.FromConverter(reference => reference.name), functions),
                usages);
        }
        else
        {
            // The query-object flag is passed only on this path. The final argument is passed
            // as null here.
            FindDeclarationTargetUsages(options, topNodePath, combiners, isVariableSearch, usages, target, null);
        }

        // AsReadOnly wraps the list in a ReadOnlyCollection without copying it. The caller
        // therefore sees exactly the Links that the called search added, in the order they were
        // added. The wrapper's own interface cannot add or remove entries. If neither search adds
        // anything, the result is an empty collection, never null.
        return usages.AsReadOnly();
    }

    /// <summary>
    /// The base case that every wider Ignore eventually reaches. The returned function takes one
    /// argument, never reads it, and returns null. At run time null is how F# represents its single
    /// unit value, so this is a correct unit result; the ! only silences the C# nullability warning
    /// on the Unit type. Each call builds a new function object, and so does each application of
    /// the wider overloads, because they call the next narrower overload inside their lambdas.
    /// </summary>
    private static FSharpFunc<T1, Unit> Ignore<T1>() =>
        FSharpFunc<T1, Unit>.FromConverter(_ => null!);

    /// <summary>
    /// Takes the first argument, discards it, and returns a fresh one-argument ignorer for the
    /// second. For example, Ignore&lt;NodePath, Identifier&gt;() applied to a path gives
    /// Ignore&lt;Identifier&gt;(), and applying that to an identifier gives unit. The NodePath
    /// passed in first is never inspected, so no callback built from these helpers depends on where
    /// in the tree it is called.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, Unit>> Ignore<T1, T2>() =>
        FSharpFunc<T1, FSharpFunc<T2, Unit>>.FromConverter(_ => Ignore<T2>());

    /// <summary>
    /// Removes one type parameter from the front and delegates to the two-argument form. Applying
    /// the result to three values in turn steps through arities three, two and one, and then yields
    /// unit. No argument is ever examined, so every input, including null, gives the same unit
    /// result.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, Unit>>> Ignore<T1, T2, T3>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, Unit>>>.FromConverter(_ => Ignore<T2, T3>());

    /// <summary>
    /// Same peeling step for four arguments. For example, Ignore&lt;NodePath, Folded&lt;Statement,
    /// Unit&gt;, Folded&lt;Expression, Unit&gt;, Positions&gt;() applied to a path returns the
    /// three-argument ignorer. After the statement, expression and positions values it finally
    /// returns unit.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>> Ignore<T1, T2, T3, T4>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>>.FromConverter(_ => Ignore<T2, T3, T4>());

    /// <summary>
    /// Five-argument form. A statement slot such as Ignore&lt;NodePath, Folded&lt;Expression,
    /// Unit&gt;, Folded&lt;Statement, Unit&gt;, Folded&lt;Statement, Unit&gt;, Positions&gt; goes
    /// through five applications, each one returning the next narrower ignorer. Only the fifth
    /// application returns unit.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, Unit>>>>> Ignore<T1, T2, T3, T4, T5>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, Unit>>>>>.FromConverter(_ => Ignore<T2, T3, T4, T5>());

    /// <summary>
    /// Six-argument form. Its curried shape must match the corresponding combiner slot exactly, so
    /// passing five or seven type arguments where six are expected does not compile.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, Unit>>>>>> Ignore<T1, T2, T3, T4, T5, T6>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, Unit>>>>>>.FromConverter(_ => Ignore<T2, T3, T4, T5, T6>());

    /// <summary>
    /// Seven-argument form, used by the widest statement slot, which takes a path, three
    /// expressions, a direction, a statement and positions. Like the narrower forms, it delegates
    /// after discarding its first argument.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, FSharpFunc<T7, Unit>>>>>>> Ignore<T1, T2, T3, T4, T5, T6, T7>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, FSharpFunc<T7, Unit>>>>>>>.FromConverter(_ => Ignore<T2, T3, T4, T5, T6, T7>());

    /// <summary>
    /// The widest overload here. A slot with nine curried parameters would need a new overload
    /// built the same way, discarding the first argument and returning the eight-argument form. The
    /// property slot that takes a path, a Property, annotations, an Identifier, parameters, an
    /// optional return type, a procedure body and positions uses exactly these eight type
    /// arguments. Each step still allocates a new closure, and the final step returns the unit
    /// value through Ignore&lt;T1&gt;.
    /// </summary>
    private static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, FSharpFunc<T7, FSharpFunc<T8, Unit>>>>>>>> Ignore<T1, T2, T3, T4, T5, T6, T7, T8>() =>
        FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, FSharpFunc<T7, FSharpFunc<T8, Unit>>>>>>>>.FromConverter(_ => Ignore<T2, T3, T4, T5, T6, T7, T8>());
}
