/*
 * Folds one AlObject into a single PositionalNode tree by running Folder.Fold with a path-context
 * builder and a full set of combiners. The fold starts from a top path step built from the module
 * id and object symbol. The combiners are made in two passes: a default record filled from
 * NodeCombiners, then copies of ten of its twelve groups in which selected slots are swapped for
 * the NodeCombiners members whose names end in Node. The statement and expression groups are
 * reused unchanged. The fold's result sequence must hold exactly one node, which becomes the root;
 * any other count raises an exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

public readonly partial struct PositionalNode
{
    /// <summary>
    /// Builds the tree for one object and returns its single root node. moduleId and objectSymbol
    /// feed only the root path step, and alObject is the syntax that gets folded. The method throws
    /// when the fold yields no root or more than one. Nothing is cached between calls, so each call
    /// rebuilds the whole combiner set before folding.
    /// </summary>
    public static PositionalNode
        BuildTree(Guid moduleId, int objectSymbol, AlObject alObject, WorkspaceSymbolIndex index)
    {
        // The fold starts from this top-level path. It is an ObjectMetadataStep keyed by the
        // module id and object symbol, so two objects with the same symbol in different modules
        // start from different roots.
        var rootPath =
            SemanticAnalysis.NodePath.NewTop(new SemanticAnalysis.ObjectMetadataStep(moduleId,
                objectSymbol));

        // All properties and declarations get steps, so every node of the object has its own
        // path. No root property step is injected, semantic details are left out and no symbol
        // index or callback is given, so the context comes only from the object itself.
        var contextBuilder = NodePathContextBuilder.BuildContext(new NodePathContextBuilder.NodePathContextBuilderOptions(injectRootPropertyStep: false,
            includeAllProperties: true,
            includeAllDeclarations: true,
            includeSemanticDetails: false,
            symbolIndex: null,
            onNodePath: null));

        // A single empty F# sequence shared by every combiner factory below that takes an
        // argument. Among them are the literal entries and the entries whose names contain Empty,
        // such as EmptyStatement, PermissionEmpty and KeyEmpty. The method groups that take no
        // argument are passed as they are.
        var empty = SeqModule.Empty<PositionalNode>();

        // The default record for all twelve groups: statements, expressions, code, properties,
        // page, report, table, query, xmlport, enum, .NET and objects. The arguments are
        // positional, so each one must sit at the place of the slot it fills. Moving an entry
        // would make it handle a different construct, and the compiler may not catch this when two
        // neighbouring slots share a signature. Only the statement and expression groups of this
        // record go into the fold directly. The other ten groups are read back field by field
        // below and rebuilt with some slots swapped.
        var defaults = new Combiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            new StmtCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.StatementSequence,
                NodeCombiners.EmptyStatement(empty),
                NodeCombiners.BlockStatement,
                NodeCombiners.AssignStatement,
                NodeCombiners.CallStatement,
                NodeCombiners.IfThenElseStatement,
                NodeCombiners.IfThenStatement,
                NodeCombiners.CaseStatement,
                NodeCombiners.CaseSequence,
                NodeCombiners.EmptyCase(empty),
                NodeCombiners.CaseBranch,
                NodeCombiners.EmptyCaseElse(empty),
                NodeCombiners.CaseElse,
                NodeCombiners.WhileStatement,
                NodeCombiners.RepeatStatement,
                NodeCombiners.ForStatement,
                NodeCombiners.ForeachStatement,
                NodeCombiners.WithStatement,
                NodeCombiners.ExitStatement(empty),
                NodeCombiners.ExitWithValueStatement,
                NodeCombiners.BreakStatement(empty),
                NodeCombiners.AssertErrorStatement),
            new ExpCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.EmptyExpression(empty),
                NodeCombiners.VariableExpression,
                NodeCombiners.MemberAccessExpression,
                NodeCombiners.NameExpression(empty),
                NodeCombiners.ObjectAccessExpression,
                NodeCombiners.TextLiteral(empty),
                NodeCombiners.ParenthesesExpression,
                NodeCombiners.MemberExpression,
                NodeCombiners.CodeLiteral(empty),
                NodeCombiners.DateLiteral(empty),
                NodeCombiners.NilLiteral(empty),
                NodeCombiners.IntegerLiteral(empty),
                NodeCombiners.UnaryExpression,
                NodeCombiners.BinaryExpression,
                NodeCombiners.TernaryExpression,
                NodeCombiners.IndexExpression,
                NodeCombiners.CallExpression,
                NodeCombiners.DecimalLiteral(empty),
                NodeCombiners.TimeLiteral(empty),
                NodeCombiners.DateTimeLiteral(empty),
                NodeCombiners.ErrorExpression(empty)),
            new CodeCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.VariableDeclarationEmpty(empty),
                NodeCombiners.VariableDeclarationSequence,
                NodeCombiners.VariableDeclaration,
                NodeCombiners.VariableDeclarations,
                NodeCombiners.VariableDeclarationsList,
                NodeCombiners.ParameterDeclarationEmpty(empty),
                NodeCombiners.ParameterDeclarationSequence,
                NodeCombiners.ParameterDeclaration,
                NodeCombiners.ProcedureBody(empty),
                NodeCombiners.ReturnType,
                NodeCombiners.ProcedureSignature,
                NodeCombiners.ProcedureDeclarationEmpty(empty),
                NodeCombiners.ProcedureDeclarationSequence,
                NodeCombiners.ProcedureDeclaration,
                NodeCombiners.EventSignature,
                NodeCombiners.EventDeclarationEmpty(empty),
                NodeCombiners.EventDeclarationSequence,
                NodeCombiners.EventDeclaration,
                NodeCombiners.Code(empty),
                NodeCombiners.TypeDotNet,
                NodeCombiners.TypeArray,
                NodeCombiners.TypeDictionary,
                NodeCombiners.TypeList,
                NodeCombiners.TypeDefault(empty),
                NodeCombiners.Annotation,
                NodeCombiners.Annotations),
            new PropertyCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.PermissionEmpty(empty),
                NodeCombiners.PermissionSequence,
                NodeCombiners.Permission(empty),
                NodeCombiners.PropertyEmpty(empty),
                NodeCombiners.PropertySequence,
                NodeCombiners.IdentifierProperty(empty),
                NodeCombiners.StringProperty(empty),
                NodeCombiners.LiteralProperty(empty),
                NodeCombiners.StringListProperty(empty),
                NodeCombiners.LabelProperty(empty),
                NodeCombiners.IdentifierListProperty(empty),
                NodeCombiners.AssignmentListProperty(empty),
                NodeCombiners.LinkProperty(empty),
                NodeCombiners.IntegerProperty(empty),
                NodeCombiners.BooleanProperty(empty),
                NodeCombiners.ObjectReferenceProperty(empty),
                NodeCombiners.ObjectReferenceListProperty(empty),
                NodeCombiners.PermissionsProperty,
                NodeCombiners.ExpressionProperty,
                NodeCombiners.FormulaProperty,
                NodeCombiners.TableRelationProperty,
                NodeCombiners.ViewProperty,
                NodeCombiners.OrderByProperty,
                NodeCombiners.FilterProperty,
                NodeCombiners.CalcFormulaProperty,
                NodeCombiners.IdentifierPathProperty,
                NodeCombiners.FieldReferenceProperty,
                NodeCombiners.TriggerProperty,
                NodeCombiners.Properties,
                NodeCombiners.TableRelationList,
                NodeCombiners.TableRelation,
                NodeCombiners.ConditionList,
                NodeCombiners.Condition,
                NodeCombiners.ConditionExpressionConst,
                NodeCombiners.ConditionExpressionFilter,
                NodeCombiners.AtomicFilterExpression,
                NodeCombiners.UnaryFilterExpression,
                NodeCombiners.RangeFromFilterExpression,
                NodeCombiners.SimpleBinaryFilterExpression,
                NodeCombiners.CompositeBinaryFilterExpression,
                NodeCombiners.ConditionExpressionField,
                NodeCombiners.ConditionExpressionDataItemField,
                NodeCombiners.CalcFormula(empty),
                NodeCombiners.OrderByExpressionList,
                NodeCombiners.OrderByExpression,
                NodeCombiners.ViewExpression),
            new PageCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.PageControlEmpty(empty),
                NodeCombiners.PageControlSequence,
                NodeCombiners.ConcretePageControl,
                NodeCombiners.PageControls,
                NodeCombiners.LabelControl,
                NodeCombiners.FieldControl,
                NodeCombiners.ChartPartControl,
                NodeCombiners.SystemPartControl,
                NodeCombiners.PagePart,
                NodeCombiners.UserControl,
                NodeCombiners.PageGroupControl,
                NodeCombiners.PageControlAreaEmpty(empty),
                NodeCombiners.PageControlAreaSequence,
                NodeCombiners.PageControlArea,
                NodeCombiners.PageActionEmpty(empty),
                NodeCombiners.PageActionSequence,
                NodeCombiners.RealPageAction,
                NodeCombiners.ActionSeparator(empty),
                NodeCombiners.PageActionGroup,
                NodeCombiners.ActionRef,
                NodeCombiners.CustomAction,
                NodeCombiners.SystemAction,
                NodeCombiners.FileUploadAction,
                NodeCombiners.ConcretePageAction,
                NodeCombiners.PageActionAreaEmpty(empty),
                NodeCombiners.PageActionAreaSequence,
                NodeCombiners.PageActionArea,
                NodeCombiners.PageExtensionArea,
                NodeCombiners.PageViewList,
                NodeCombiners.PageActions,
                NodeCombiners.PageLayout,
                NodeCombiners.PageViews,
                NodeCombiners.RequestPage,
                NodeCombiners.RequestPageExtension,
                NodeCombiners.ConcreteControlChange,
                NodeCombiners.ControlAddChange,
                NodeCombiners.ControlModifyChange,
                NodeCombiners.ControlMoveChange,
                NodeCombiners.ControlChangeEmpty(empty),
                NodeCombiners.ControlChangeSequence,
                NodeCombiners.PageExtensionLayout,
                NodeCombiners.ConcreteActionChange,
                NodeCombiners.ActionAddChange,
                NodeCombiners.ActionModifyChange,
                NodeCombiners.ActionMoveChange,
                NodeCombiners.ActionChangeEmpty(empty),
                NodeCombiners.ActionChangeSequence,
                NodeCombiners.PageExtensionActions,
                NodeCombiners.ConcreteViewChange,
                NodeCombiners.ViewAddChange,
                NodeCombiners.ViewModifyChange,
                NodeCombiners.ViewMoveChange,
                NodeCombiners.ViewChangeEmpty(empty),
                NodeCombiners.ViewChangeSequence,
                NodeCombiners.PageExtensionViews),
            new ReportCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.DataSet,
                NodeCombiners.ReportDataItemsEmpty(empty),
                NodeCombiners.ReportDataItemsSequence,
                NodeCombiners.ReportDataItem,
                NodeCombiners.ReportColumnsEmpty(empty),
                NodeCombiners.ReportColumnsSequence,
                NodeCombiners.ReportColumn,
                NodeCombiners.ReportDataItemElementEmpty(empty),
                NodeCombiners.ReportDataItemElementSequence,
                NodeCombiners.ReportDataItemElement,
                NodeCombiners.Rendering,
                NodeCombiners.ReportLayoutEmpty(empty),
                NodeCombiners.ReportLayoutSequence,
                NodeCombiners.ReportLayout,
                NodeCombiners.Labels,
                NodeCombiners.ReportLabelEmpty(empty),
                NodeCombiners.ReportLabelSequence,
                NodeCombiners.ReportLabel(empty),
                NodeCombiners.ReportLabelTranslations(empty),
                NodeCombiners.DataSetAddColumnsChange,
                NodeCombiners.DataSetAddDataItemsChange,
                NodeCombiners.DataSetModifyChange,
                NodeCombiners.DataSetChangeEmpty(empty),
                NodeCombiners.DataSetChangeSequence,
                NodeCombiners.ConcreteDataSetChange),
            new TableCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.KeyEmpty(empty),
                NodeCombiners.KeySequence,
                NodeCombiners.Key,
                NodeCombiners.Keys,
                NodeCombiners.FieldSequence,
                NodeCombiners.Field,
                NodeCombiners.FieldModification,
                NodeCombiners.Fields,
                NodeCombiners.FieldGroupEmpty(empty),
                NodeCombiners.FieldGroupSequence,
                NodeCombiners.FieldGroup,
                NodeCombiners.FieldGroupChange,
                NodeCombiners.FieldGroups),
            new QueryCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.Elements,
                NodeCombiners.ElementEmpty(empty),
                NodeCombiners.ElementSequence,
                NodeCombiners.QueryElement,
                NodeCombiners.QueryDataItem,
                NodeCombiners.QueryColumn,
                NodeCombiners.QueryFilter),
            new XmlPortCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.Schema,
                NodeCombiners.NodeEmpty(empty),
                NodeCombiners.NodeSequence,
                NodeCombiners.XmlPortElement,
                NodeCombiners.TableElement,
                NodeCombiners.TextElement,
                NodeCombiners.FieldElement,
                NodeCombiners.TextAttribute,
                NodeCombiners.FieldAttribute),
            new EnumCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.EnumValueEmpty(empty),
                NodeCombiners.EnumValueSequence,
                NodeCombiners.EnumValue),
            new DotNetCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.DotNetAssemblyEmpty(empty),
                NodeCombiners.DotNetAssemblySequence,
                NodeCombiners.DotNetAssembly,
                NodeCombiners.DotNetTypeDeclarationEmpty(empty),
                NodeCombiners.DotNetTypeDeclarationSequence,
                NodeCombiners.DotNetTypeDeclaration),
            new ObjectCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
                NodeCombiners.CodeunitBody,
                NodeCombiners.Codeunit,
                NodeCombiners.InterfaceBody,
                NodeCombiners.Interface,
                NodeCombiners.PageBody,
                NodeCombiners.Page,
                NodeCombiners.PageExtensionBody,
                NodeCombiners.PageExtension,
                NodeCombiners.PageCustomizationBody,
                NodeCombiners.PageCustomization,
                NodeCombiners.ReportBody,
                NodeCombiners.Report,
                NodeCombiners.ReportExtensionBody,
                NodeCombiners.ReportExtension,
                NodeCombiners.TableBody,
                NodeCombiners.Table,
                NodeCombiners.TableExtension,
                NodeCombiners.QueryBody,
                NodeCombiners.Query,
                NodeCombiners.XmlPortBody,
                NodeCombiners.XmlPort,
                NodeCombiners.ControlAddInBody,
                NodeCombiners.ControlAddIn,
                NodeCombiners.EnumBody,
                NodeCombiners.EnumObject,
                NodeCombiners.EnumExtension,
                NodeCombiners.Profile,
                NodeCombiners.ProfileExtension,
                NodeCombiners.PermissionSet,
                NodeCombiners.PermissionSetExtension,
                NodeCombiners.Entitlement,
                NodeCombiners.DotNetBody,
                NodeCombiners.DotNetObject));

        // The code group is copied from the defaults through its f-prefixed fields, so every slot
        // not named below keeps its default behaviour.
        var code = defaults.CodeCombiners;
        // Six slots differ from the defaults: variable declaration, parameter declaration,
        // procedure body, procedure signature, procedure declaration and event signature. In the
        // defaults, ProcedureBody was a factory called with the shared empty sequence, while
        // ProcedureBodyNode is passed as a method group. The event declaration itself, the lists
        // and sequences, the type entries and the annotations all stay as they were. Keep the
        // argument order identical to the default record's constructor. A slot can only be swapped
        // correctly by editing the argument at its exact position.
        var codeCombiners = new CodeCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            code.fVariableDeclarationEmpty,
            code.fVariableDeclarationSequence,
            NodeCombiners.VariableDeclarationNode,
            code.fVariableDeclarations,
            code.fVariableDeclarationsList,
            code.fParameterDeclarationEmpty,
            code.fParameterDeclarationSequence,
            NodeCombiners.ParameterDeclarationNode,
            NodeCombiners.ProcedureBodyNode,
            code.fReturnType,
            NodeCombiners.ProcedureSignatureNode,
            code.fProcedureDeclarationEmpty,
            code.fProcedureDeclarationSequence,
            NodeCombiners.ProcedureDeclarationNode,
            NodeCombiners.EventSignatureNode,
            code.fEventDeclarationEmpty,
            code.fEventDeclarationSequence,
            code.fEventDeclaration,
            code.fCode,
            code.fTypeDotNet,
            code.fTypeArray,
            code.fTypeDictionary,
            code.fTypeList,
            code.fTypeDefault,
            code.fAnnotation,
            code.fAnnotations);

        // The property group's defaults are read once and reused for every slot that stays
        // unchanged below.
        var property = defaults.PropertyCombiners;
        // Every single-property slot is swapped, 23 in all, from IdentifierProperty through
        // TriggerProperty. Most of these were factories fed the shared empty sequence in the
        // defaults; the Node variants are passed as plain method groups. The permission entries,
        // the property lists and Properties, and everything that makes up table relations,
        // conditions, filter expressions, calc formulas, order-by and view expressions keep the
        // defaults.
        var propertyCombiners = new PropertyCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            property.fPermissionEmpty,
            property.fPermissionSequence,
            property.fPermission,
            property.fPropertyEmpty,
            property.fPropertySequence,
            NodeCombiners.IdentifierPropertyNode,
            NodeCombiners.StringPropertyNode,
            NodeCombiners.LiteralPropertyNode,
            NodeCombiners.StringListPropertyNode,
            NodeCombiners.LabelPropertyNode,
            NodeCombiners.IdentifierListPropertyNode,
            NodeCombiners.AssignmentListPropertyNode,
            NodeCombiners.LinkPropertyNode,
            NodeCombiners.IntegerPropertyNode,
            NodeCombiners.BooleanPropertyNode,
            NodeCombiners.ObjectReferencePropertyNode,
            NodeCombiners.ObjectReferenceListPropertyNode,
            NodeCombiners.PermissionsPropertyNode,
            NodeCombiners.ExpressionPropertyNode,
            NodeCombiners.FormulaPropertyNode,
            NodeCombiners.TableRelationPropertyNode,
            NodeCombiners.ViewPropertyNode,
            NodeCombiners.OrderByPropertyNode,
            NodeCombiners.FilterPropertyNode,
            NodeCombiners.CalcFormulaPropertyNode,
            NodeCombiners.IdentifierPathPropertyNode,
            NodeCombiners.FieldReferencePropertyNode,
            NodeCombiners.TriggerPropertyNode,
            property.fProperties,
            property.fTableRelationList,
            property.fTableRelation,
            property.fConditionList,
            property.fCondition,
            property.fConditionExpressionConst,
            property.fConditionExpressionFilter,
            property.fAtomicFilterExpression,
            property.fUnaryFilterExpression,
            property.fRangeFromFilterExpression,
            property.fSimpleBinaryFilterExpression,
            property.fCompositeBinaryFilterExpression,
            property.fConditionExpressionField,
            property.fConditionExpressionDataItemField,
            property.fCalcFormula,
            property.fOrderByExpressionList,
            property.fOrderByExpression,
            property.fViewExpression);

        // The page group's defaults, read once so that the slots below which are not swapped can
        // be copied across field by field.
        var page = defaults.PageCombiners;
        // Eight slots are swapped: the concrete page control, the concrete page action, the page
        // extension area, the request page, the request page extension, and the three concrete
        // change kinds for controls, actions and views. The specific control kinds (label, field,
        // chart part, system part, part, user control, group), the action kinds, and the add,
        // modify and move changes stay at their defaults. Areas, layout and the extension sections
        // also keep their defaults.
        var pageCombiners = new PageCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            page.fPageControlEmpty,
            page.fPageControlSequence,
            NodeCombiners.ConcretePageControlNode,
            page.fPageControls,
            page.fLabelControl,
            page.fFieldControl,
            page.fChartPartControl,
            page.fSystemPartControl,
            page.fPagePart,
            page.fUserControl,
            page.fPageGroupControl,
            page.fPageControlAreaEmpty,
            page.fPageControlAreaSequence,
            page.fPageControlArea,
            page.fPageActionEmpty,
            page.fPageActionSequence,
            page.fRealPageAction,
            page.fActionSeparator,
            page.fPageActionGroup,
            page.fActionRef,
            page.fCustomAction,
            page.fSystemAction,
            page.fFileUploadAction,
            NodeCombiners.ConcretePageActionNode,
            page.fPageActionAreaEmpty,
            page.fPageActionAreaSequence,
            page.fPageActionArea,
            NodeCombiners.PageExtensionAreaNode,
            page.fPageViewList,
            page.fPageActions,
            page.fPageLayout,
            page.fPageViews,
            NodeCombiners.RequestPageNode,
            NodeCombiners.RequestPageExtensionNode,
            NodeCombiners.ConcreteControlChangeNode,
            page.fControlAddChange,
            page.fControlModifyChange,
            page.fControlMoveChange,
            page.fControlChangeEmpty,
            page.fControlChangeSequence,
            page.fPageExtensionLayout,
            NodeCombiners.ConcreteActionChangeNode,
            page.fActionAddChange,
            page.fActionModifyChange,
            page.fActionMoveChange,
            page.fActionChangeEmpty,
            page.fActionChangeSequence,
            page.fPageExtensionActions,
            NodeCombiners.ConcreteViewChangeNode,
            page.fViewAddChange,
            page.fViewModifyChange,
            page.fViewMoveChange,
            page.fViewChangeEmpty,
            page.fViewChangeSequence,
            page.fPageExtensionViews);

        // The report group's defaults, from which the unchanged slots are taken.
        var report = defaults.ReportCombiners;
        // Five slots are swapped: the report data item, the report column, the report label, the
        // label translations and the concrete dataset change. ReportLabel and
        // ReportLabelTranslations were factories called with the shared empty sequence in the
        // defaults; their Node variants take no such argument here. Dataset, rendering, layout,
        // labels and the add and modify change entries keep the defaults.
        var reportCombiners = new ReportCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            report.fDataSet,
            report.fReportDataItemsEmpty,
            report.fReportDataItemsSequence,
            NodeCombiners.ReportDataItemNode,
            report.fReportColumnsEmpty,
            report.fReportColumnsSequence,
            NodeCombiners.ReportColumnNode,
            report.fReportDataItemElementEmpty,
            report.fReportDataItemElementSequence,
            report.fReportDataItemElement,
            report.fRendering,
            report.fReportLayoutEmpty,
            report.fReportLayoutSequence,
            report.fReportLayout,
            report.fLabels,
            report.fReportLabelEmpty,
            report.fReportLabelSequence,
            NodeCombiners.ReportLabelNode,
            NodeCombiners.ReportLabelTranslationsNode,
            report.fDataSetAddColumnsChange,
            report.fDataSetAddDataItemsChange,
            report.fDataSetModifyChange,
            report.fDataSetChangeEmpty,
            report.fDataSetChangeSequence,
            NodeCombiners.ConcreteDataSetChangeNode);

        // The table group's defaults, used for the key, field and field-group list slots below.
        var table = defaults.TableCombiners;
        // Five slots are swapped: Key, Field, FieldModification, FieldGroup and FieldGroupChange.
        // Keys, Fields, FieldGroups and their sequence and empty entries stay at their defaults,
        // so only the entries for single items differ from the default record.
        var tableCombiners = new TableCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            table.fKeyEmpty,
            table.fKeySequence,
            NodeCombiners.KeyNode,
            table.fKeys,
            table.fFieldSequence,
            NodeCombiners.FieldNode,
            NodeCombiners.FieldModificationNode,
            table.fFields,
            table.fFieldGroupEmpty,
            table.fFieldGroupSequence,
            NodeCombiners.FieldGroupNode,
            NodeCombiners.FieldGroupChangeNode,
            table.fFieldGroups);

        // The query group's defaults, which supply six of its seven slots.
        var query = defaults.QueryCombiners;
        // Only the query element slot is swapped. The data item, column and filter entries keep
        // the defaults, as do the element list, sequence and empty entries.
        var queryCombiners = new QueryCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            query.fElements,
            query.fElementEmpty,
            query.fElementSequence,
            NodeCombiners.QueryElementNode,
            query.fQueryDataItem,
            query.fQueryColumn,
            query.fQueryFilter);

        // The xmlport group's defaults, from which the schema, node list and element-kind slots
        // are copied.
        var xmlPort = defaults.XmlPortCombiners;
        // Only the xmlport element slot is swapped. The table, text and field elements, the text
        // and field attributes, the schema and the node sequence entries all keep the defaults.
        var xmlPortCombiners = new XmlPortCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            xmlPort.fSchema,
            xmlPort.fNodeEmpty,
            xmlPort.fNodeSequence,
            NodeCombiners.XmlPortElementNode,
            xmlPort.fTableElement,
            xmlPort.fTextElement,
            xmlPort.fFieldElement,
            xmlPort.fTextAttribute,
            xmlPort.fFieldAttribute);

        // The enum group's defaults; only the value slot is replaced below.
        var enumeration = defaults.EnumCombiners;
        // The enum value slot is swapped. The empty and sequence entries for enum values stay at
        // the defaults, so the way lists of values are combined does not change.
        var enumCombiners = new EnumCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            enumeration.fEnumValueEmpty,
            enumeration.fEnumValueSequence,
            NodeCombiners.EnumValueNode);

        // The .NET group's defaults, which supply the list-level slots below.
        var dotNet = defaults.DotNetCombiners;
        // Two slots are swapped, the assembly and the type declaration. Their empty and sequence
        // entries keep the defaults.
        var dotNetCombiners = new DotNetCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            dotNet.fDotNetAssemblyEmpty,
            dotNet.fDotNetAssemblySequence,
            NodeCombiners.DotNetAssemblyNode,
            dotNet.fDotNetTypeDeclarationEmpty,
            dotNet.fDotNetTypeDeclarationSequence,
            NodeCombiners.DotNetTypeDeclarationNode);

        // The object group's defaults, used here only for its body slots.
        var objects = defaults.ObjectCombiners;
        // All 20 whole-object slots are swapped, from CodeunitNode through DotNetObjectNode, and
        // all 13 body slots keep their defaults. Some kinds have no body slot, namely table
        // extension, enum extension, profile, profile extension, permission set, permission set
        // extension and entitlement. For those kinds only the Node variant appears, at the
        // position of the single default entry.
        var objectCombiners = new ObjectCombiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            objects.fCodeunitBody,
            NodeCombiners.CodeunitNode,
            objects.fInterfaceBody,
            NodeCombiners.InterfaceNode,
            objects.fPageBody,
            NodeCombiners.PageNode,
            objects.fPageExtensionBody,
            NodeCombiners.PageExtensionNode,
            objects.fPageCustomizationBody,
            NodeCombiners.PageCustomizationNode,
            objects.fReportBody,
            NodeCombiners.ReportNode,
            objects.fReportExtensionBody,
            NodeCombiners.ReportExtensionNode,
            objects.fTableBody,
            NodeCombiners.TableNode,
            NodeCombiners.TableExtensionNode,
            objects.fQueryBody,
            NodeCombiners.QueryNode,
            objects.fXmlPortBody,
            NodeCombiners.XmlPortNode,
            objects.fControlAddInBody,
            NodeCombiners.ControlAddInNode,
            objects.fEnumBody,
            NodeCombiners.EnumObjectNode,
            NodeCombiners.EnumExtensionNode,
            NodeCombiners.ProfileNode,
            NodeCombiners.ProfileExtensionNode,
            NodeCombiners.PermissionSetNode,
            NodeCombiners.PermissionSetExtensionNode,
            NodeCombiners.EntitlementNode,
            objects.fDotNetBody,
            NodeCombiners.DotNetObjectNode);

        // Assembles the record that the fold actually uses. Statements and expressions come
        // straight from the defaults, and the other ten groups are the rebuilt copies. The groups
        // must stay in the same order as in the default record.
        var combiners = new Combiners<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            defaults.StmtCombiners,
            defaults.ExpCombiners,
            codeCombiners,
            propertyCombiners,
            pageCombiners,
            reportCombiners,
            tableCombiners,
            queryCombiners,
            xmlPortCombiners,
            enumCombiners,
            dotNetCombiners,
            objectCombiners);

        // Folds the object from the root path with the context builder, the NoCal recursion
        // control and a fresh empty sequence as the seed value. The result is a sequence of nodes,
        // not a single node, so the caller must narrow it down below.
        var tree = Vallavan.Folder.Folder.Fold<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>(
            alObject,
            rootPath,
            contextBuilder,
            RecursionControl.NoCal<SemanticAnalysis.NodePath>(), SeqModule.Empty<PositionalNode>(),
            combiners);

        // F#'s Seq.tryExactlyOne returns Some only when the sequence has exactly one element. With
        // zero elements, or with two or more, it returns None, which is null in C#. For example, a
        // fold that yields two top-level nodes gives null here rather than the first of the two.
        var fileNode = SeqModule.TryExactlyOne(tree);
        if (fileNode == null)
        {
            // A plain Exception, so a caller can only catch it as the general type. The message
            // does not say whether the fold gave zero results or several.
            throw new Exception("Expected a single result as root");
        }

        // Unwraps the F# option; it is Some here because the null case has already thrown.
        return fileNode.Value;
    }
}
