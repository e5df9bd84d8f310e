using System;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.NodePathContextBuilder;
using static Vallavan.Folder.Folder;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using ObjectMetadataStep = Vallavan.Semantics.SemanticAnalysis.ObjectMetadataStep;

namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// This walks one parsed object and passes the path of each syntax node it visits to the
        /// action. The walk runs in traversal order, starting at the object's metadata. The method
        /// returns nothing and keeps no state between calls. The moduleId and objectSymbol only
        /// shape the root path step. They are not checked against the object.
        /// </summary>
        public static void IterNodePath(FSharpFunc<NodePath, Unit> action, AlObject alObject, Guid moduleId, int objectSymbol)
        {
            // The arguments are positional and follow the field order read back below. No root
            // property step is injected, all properties and all declarations get steps, semantic
            // details are off and there is no symbol index. The last slot stays empty here. The
            // callback is added only in the copy that follows.
            var options = new NodePathContextBuilderOptions(false, true, true, false, null, null);

            // This copies every field of the first options value unchanged and fills only the last
            // slot, which receives the callback. The first value has that slot empty. The copy
            // reads its fields by name from the first value, so a default has to be changed in the
            // first value. Changing it here would break the one-to-one copy.
            var options1 = new NodePathContextBuilderOptions
            (
                options.InjectRootPropertyStep,
                options.IncludeAllProperties,
                options.IncludeAllDeclarations,
                options.IncludeSemanticDetails,
                options.SymbolIndex,
                FSharpOption<FSharpFunc<NodePath, Unit>>.Some(action)
            );

            // The builder must be created from the copy that holds the callback. Built from the
            // first options value, it would get an empty callback slot, and the walk would run
            // without reporting a single path.
            var contextBuilder = nodePathContextBuilder(options1);

            // Every path the walk reports grows from this top entry. It pairs the module id with
            // the object symbol, so two objects with the same symbol in different modules start
            // from different roots.
            var nodePathStack = NodePath.NewTop(new ObjectMetadataStep(moduleId, objectSymbol));

            // Every group is built with result type Unit, so no combiner can carry a value up the
            // tree. This is why the walk combines nothing. Each slot takes a shared singleton, so
            // building this set allocates no per-call state beyond the group objects. The
            // arguments are positional. Each instance must stay in the slot its group's
            // constructor expects. Moving one to another slot would give that node kind another
            // combiner.
            var combiners = new Combiners<NodePath, Unit>(
                new StmtCombiners<NodePath, Unit>(
                    StatementSequenceCombiner.Instance,
                    StatementNoOp.Instance,
                    StatementBlockCombiner.Instance,
                    AssignmentCombiner.Instance,
                    CallStatementCombiner.Instance,
                    IfElseCombiner.Instance,
                    IfThenCombiner.Instance,
                    CaseStatementCombiner.Instance,
                    CaseBranchMerger.Instance,
                    CaseBranchNoOp.Instance,
                    CaseBranchCombiner.Instance,
                    CaseElseNoOp.Instance,
                    CaseElseCombiner.Instance,
                    WhileCombiner.Instance,
                    RepeatCombiner.Instance,
                    ForCombiner.Instance,
                    ForEachCombiner.Instance,
                    WithCombiner.Instance,
                    BreakCombiner.Instance,
                    ExitCombiner.Instance,
                    EmptyStatementCombiner.Instance,
                    StatementWrapperCombiner.Instance),
                new ExpCombiners<NodePath, Unit>(
                    ExpressionNoOp.Instance,
                    IdentifierListFolder.Instance,
                    MemberAccessCombiner.Instance,
                    IdentifierCombiner.Instance,
                    QualifiedNameFolder.Instance,
                    StringLiteralCombiner.Instance,
                    ParenthesizedCombiner.Instance,
                    IdentifierExpressionCombiner.Instance,
                    NumberTextCombiner.Instance,
                    DateTimeLiteralCombiner.Instance,
                    KeywordLiteralCombiner.Instance,
                    IntegerLiteralCombiner.Instance,
                    UnaryExpressionCombiner.Instance,
                    BinaryExpressionCombiner.Instance,
                    TernaryExpressionCombiner.Instance,
                    IndexerCombiner.Instance,
                    CallArgumentCombiner.Instance,
                    OptionLiteralCombiner.Instance,
                    LabelLiteralCombiner.Instance,
                    TextLiteralCombiner.Instance,
                    EmptyExpressionCombiner.Instance),
                new CodeCombiners<NodePath, Unit>(
                    CodeNoOp.Instance,
                    VariableDeclarationMerger.Instance,
                    VariableDeclarationCombiner.Instance,
                    AccessModifierCombiner.Instance,
                    VariableDeclarationsListFolder.Instance,
                    ParameterNoOp.Instance,
                    ParameterMergeFolder.Instance,
                    TypeDefinitionResultSelector.Instance,
                    VariableStatementFolder.Instance,
                    OptionalIdentifierTypeSelector.Instance,
                    ProcedureReturnBinder.Instance,
                    NodePathNoOp.Instance,
                    ProcedureDeclarationMerger.Instance,
                    ProcedureHeaderFolder.Instance,
                    ParameterAnnotationFolder.Instance,
                    ContextNoOp.Instance,
                    EventDeclarationMerger.Instance,
                    EventHandlerResultSelector.Instance,
                    MemberCollectionFolder.Instance,
                    QualifiedNameResultSelector.Instance,
                    ArrayDimensionsFolder.Instance,
                    KeyValueTypeMerger.Instance,
                    EnumDefinitionResultSelector.Instance,
                    TypeDefinitionStub.Instance,
                    IdentifierExpressionResultSelector.Instance,
                    AnnotationListFolder.Instance),
                new PropertyCombiners<NodePath, Unit>(
                    ContextEmptyStub.Instance,
                    PermissionMerger.Instance,
                    PropertyPermissionBinder.Instance,
                    ContextDefaultStub.Instance,
                    PropertyMerger.Instance,
                    PropertyFlagCombiner.Instance,
                    PropertyStringCombiner.Instance,
                    PropertyTextCombiner.Instance,
                    PropertyStringListCombiner.Instance,
                    PropertyLabelCombiner.Instance,
                    PropertyOptionalIdentifierListCombiner.Instance,
                    PropertyIdentifierStringListCombiner.Instance,
                    PropertyQualifiedNameListCombiner.Instance,
                    PropertyIntegerCombiner.Instance,
                    PropertyBooleanCombiner.Instance,
                    PropertyObjectReferenceCombiner.Instance,
                    PropertyObjectReferenceListCombiner.Instance,
                    PropertyPermissionCombiner.Instance,
                    PropertyExpressionCombiner.Instance,
                    PropertyCalcExpressionCombiner.Instance,
                    PropertyTableRelationCombiner.Instance,
                    PropertyViewCombiner.Instance,
                    PropertyOrderByCombiner.Instance,
                    PropertyConditionCombiner.Instance,
                    PropertyCalcFormulaCombiner.Instance,
                    PropertyIdentifierListCombiner.Instance,
                    PropertyIdentifierCombiner.Instance,
                    PropertyFoldClosure.Instance,
                    PropertyResultSelector.Instance,
                    TableRelationFold.Instance,
                    ConditionFold.Instance,
                    ConditionListFold.Instance,
                    FieldConditionFold.Instance,
                    ExpressionResultSelector.Instance,
                    FilterExpressionResultSelector.Instance,
                    ExpressionResultDiscard.Instance,
                    ExpressionOperatorResult.Instance,
                    ExpressionVisitResult.Instance,
                    BinaryExpressionFold.Instance,
                    BinaryFilterFold.Instance,
                    FieldFilterExtraResult.Instance,
                    QualifiedFieldFold.Instance,
                    CalcConditionFold.Instance,
                    OrderByFold.Instance,
                    SortDirectionResult.Instance,
                    SortFieldsFold.Instance),
                new PageCombiners<NodePath, Unit>(
                    ContextUnitFunc.Instance,
                    PageControlPairFold.Instance,
                    ConcretePageControlResult.Instance,
                    PageControlResult.Instance,
                    PropertyIdentifierResult.Instance,
                    PropertyExpressionFold.Instance,
                    PropertyIdentifierFold.SharedInstance,
                    PropertyResultFolder.SharedInstance,
                    PropertyObjectRefFolder.SharedInstance,
                    PropertyObjectRefBinder.SharedInstance,
                    PageGroupBuilder.SharedInstance,
                    NodePathUnitFunc.SharedInstance,
                    PageControlAreaMerger.SharedInstance,
                    PageControlPropertyFolder.SharedInstance,
                    NodePathUnitAction.SharedInstance,
                    PageActionMerger.SharedInstance,
                    PropertyIdentityResultFolder.SharedInstance,
                    IdentifierUnitFunc.SharedInstance,
                    PropertyActionFolder.SharedInstance,
                    IdentifierPropertyFolder.SharedInstance,
                    IdentifierPropertyResultReader.SharedInstance,
                    IdentifierPropertyResultFolder.SharedInstance,
                    IdentifierPropertyVisitor.SharedInstance,
                    ConcretePageActionPositions.SharedInstance,
                    NodePathEmptyFunc.SharedInstance,
                    PageActionAreaMerger.SharedInstance,
                    IdentifierPageActionPropertyFolder.SharedInstance,
                    ExtensionLayoutOptionFolder.SharedInstance,
                    PropertyTupleListMerger.SharedInstance,
                    PageActionAreaPositions.SharedInstance,
                    PageControlAreaPositions.SharedInstance,
                    PropertyTupleListResult.SharedInstance,
                    PageLayoutsDeclarationFolder.Instance,
                    PageExtensionLayoutsDeclarationFolder.Instance,
                    ConcreteControlChangePositions.Instance,
                    ControlAddChangeFolder.Instance,
                    ControlModifyChangeFolder.Instance,
                    ControlMoveChangeFolder.Instance,
                    ControlChangeNoOp.Instance,
                    ControlChangeMerger.Instance,
                    ControlChangeResult.Instance,
                    ConcreteActionChangePositions.Instance,
                    ActionAddChangeFolder.Instance,
                    ActionModifyChangeFolder.Instance,
                    ActionMoveChangeFolder.Instance,
                    ActionChangeNoOp.Instance,
                    ActionChangeMerger.Instance,
                    ActionChangeResult.Instance,
                    ConcreteViewChangePositions.Instance,
                    ViewAddChangeFolder.Instance,
                    ViewModifyChangeFolder.Instance,
                    ViewMoveChangeFolder.Instance,
                    ViewChangeNoOp.Instance,
                    ViewChangeMerger.Instance,
                    ViewChangeResult.Instance),
                new ReportCombiners<NodePath, Unit>(
                    ReportDataItemsPositions.Instance,
                    ReportDataItemsNoOp.Instance,
                    ReportDataItemsMerger.Instance,
                    ReportDataItemFolder.Instance,
                    ReportColumnsNoOp.Instance,
                    ReportColumnsMerger.Instance,
                    ReportColumnFolder.Instance,
                    ReportDataItemElementNoOp.Instance,
                    ReportDataItemElementMerger.Instance,
                    ReportElementResult.Instance,
                    ReportLayoutResult.Instance,
                    ReportLayoutNoOp.Instance,
                    ReportLayoutMerger.Instance,
                    ReportLayoutFolder.Instance,
                    ReportLabelPositions.Instance,
                    ReportLabelNoOp.Instance,
                    ReportLabelMerger.Instance,
                    ReportLabelFolder.Instance,
                    ReportLabelAttributesFolder.Instance,
                    DataSetColumnsChangeFolder.Instance,
                    DataSetAddChangeFolder.Instance,
                    DataSetModifyChangeFolder.Instance,
                    DataSetChangeNoOp.Instance,
                    DataSetChangeMerger.Instance,
                    DataSetChangeResultSelector.Instance),
                new TableCombiners<NodePath, Unit>(
                    NodePathNullFunction.Instance,
                    KeyFoldCombiner.Instance,
                    PropertyPathBinder.Instance,
                    KeyFoldResultSelector.Instance,
                    FieldFoldCombiner.Instance,
                    TypeDefinitionFoldCombiner.Instance,
                    IdentifierFoldSelector.Instance,
                    FieldFoldResultSelector.Instance,
                    NodePathNullAction.Instance,
                    FieldGroupFoldCombiner.Instance,
                    OptionalIndexedIdentifierBinder.Instance,
                    FieldGroupModificationBinder.Instance,
                    FieldGroupResultSelector.Instance),
                new QueryCombiners<NodePath, Unit>(
                    QueryElementResultSelector.Instance,
                    NodePathNullHandler.Instance,
                    QueryElementFoldCombiner.Instance,
                    AbstractQueryElementResultSelector.Instance,
                    ObjectReferenceQueryBinder.Instance,
                    OptionalIdentifierFieldBinder.Instance,
                    IdentifierFieldBinder.Instance),
                new XmlPortCombiners<NodePath, Unit>(
                    XmlPortNodeFoldFunction.Instance,
                    XmlPortNodeNoOp.Instance,
                    XmlPortNodeMerger.Instance,
                    AbstractXmlPortNodePositions.Instance,
                    XmlPortTableElementFolder.Instance,
                    XmlPortTextElementFolder.Instance,
                    XmlPortFieldElementFolder.Instance,
                    XmlPortTextAttributeFolder.Instance,
                    XmlPortFieldAttributeFolder.Instance),
                new EnumCombiners<NodePath, Unit>(
                    EnumValueNoOp.Instance,
                    EnumValueMerger.Instance,
                    EnumValueFolder.Instance),
                new DotNetCombiners<NodePath, Unit>(
                    DotNetAssemblyNoOp.Instance,
                    DotNetAssemblyMerger.Instance,
                    DotNetAssemblyFolder.Instance,
                    DotNetTypeNoOp.Instance,
                    DotNetTypeMerger.Instance,
                    DotNetTypeFolder.Instance),
                new ObjectCombiners<NodePath, Unit>(
                    CodeunitBodyFolder.Instance,
                    CodeunitFolder.Instance,
                    InterfaceBodyFolder.Instance,
                    InterfaceFolder.Instance,
                    PageBodyFolder.Instance,
                    PageFolder.Instance,
                    PageExtensionBodyFolder.Instance,
                    PageExtensionFolder.Instance,
                    PageCustomizationBodyFolder.Instance,
                    PageCustomizationFolder.Instance,
                    ReportBodyFolder.Instance,
                    ReportFolder.Instance,
                    ReportExtensionBodyFolder.Instance,
                    ReportExtensionFolder.Instance,
                    TableBodyFolder.Instance,
                    TableFolder.Instance,
                    TableExtensionFolder.Instance,
                    QueryBodyFolder.Instance,
                    QueryFolder.Instance,
                    XmlPortBodyFolder.Instance,
                    XmlPortFolder.Instance,
                    ControlAddInBodyFolder.Instance,
                    ControlAddInFolder.Instance,
                    EnumBodyFolder.Instance,
                    EnumFolder.Instance,
                    EnumExtensionFolder.Instance,
                    ProfileFolder.Instance,
                    ProfileExtensionFolder.Instance,
                    PermissionSetFolder.Instance,
                    PermissionSetExtensionFolder.Instance,
                    EntitlementFolder.Instance,
                    DotNetBodyFolder.Instance,
                    DotNetFolder.Instance));

            // The NoCal recursion control keeps the fold out of procedure bodies, so no statement
            // inside a procedure is ever handed to the callback. The starting accumulator is the
            // F# unit value, which .NET represents as null, so the cast only selects the type. The
            // fold returns unit as well, so nothing is kept from the call. All output leaves
            // through the callback in the options.
            AlFoldWith(
                alObject,
                nodePathStack,
                contextBuilder,
                RecursionControl.NoCal<NodePath>(),
                (Unit)null,
                combiners
            );
        }
    }
}
