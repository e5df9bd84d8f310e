/*
 * Builds the combiner sets used by a generic fold over Vallavan syntax trees. ContextUnitCombiners
 * creates twelve group objects (statements, expressions, code, properties, pages, reports, tables,
 * queries, XmlPorts, enums, .NET declarations and objects). It fills each group with per-type
 * members read from static Instance or Singleton members of types closed over the context type c,
 * then packs the groups into one Combiners value. CountCombiners and MaxCombiners build nothing
 * themselves: they forward to two members of Folding.CombinerTallies.CombinerRegistry, typed with
 * a Unit context and int results. No state is kept in this class, and each call to
 * ContextUnitCombiners returns a new set of group objects.
 */
using Vallavan.Syntax;
using FSharpCore = Microsoft.FSharp.Core;

namespace Vallavan.Folder;

/// <summary>
/// Super-combiners for counting and finding the maximum of AST nodes.
/// </summary>
public static partial class SuperCombiner
{
    /// <summary>
    /// Builds a full combiner set whose result type is FSharpCore.Unit, so a walk with it visits every
    /// kind of node and yields no value. The type parameter c is the context type threaded through
    /// the walk. Each group below is passed by position, so the argument order must follow the
    /// matching constructor's parameter order.
    /// </summary>
    public static Combiners<c, FSharpCore.Unit> ContextUnitCombiners<c>(c ctx)
    {
        // The statement group takes 22 members, each fetched from the static Instance member of
        // its type closed over c. When adding or removing a statement form, change the
        // StmtCombiners constructor and this argument list together. If two neighbouring
        // parameters share a type, swapping them still compiles but binds the wrong member to a
        // node kind, so check the order against the constructor.
        var stmtCombiners = new StmtCombiners<c, FSharpCore.Unit>(
            GenericStatementPairMerger<c>.Instance,
            GenericUnitSink<c>.Instance,
            GenericStatementAccumulator<c>.Instance,
            GenericAssignmentMerger<c>.Instance,
            GenericExpressionAccumulator<c>.Instance,
            GenericConditionalMerger<c>.Instance,
            GenericExpressionStatementMerger<c>.Instance,
            GenericSwitchMerger<c>.Instance,
            GenericCaseMerger<c>.Instance,
            GenericFinalSink<c>.Instance,
            GenericLoopMerger<c>.Instance,
            GenericDiscardSink<c>.Instance,
            GenericStatementTail<c>.Instance,
            GenericStatementExpressionMerger<c>.Instance,
            GenericStatementExpressionPairMerger<c>.Instance,
            ForLoopFactory<c>.Instance,
            ForEmitter<c>.Instance,
            ExpressionStatementWalker<c>.Instance,
            MarkerWalker<c>.Instance,
            ExpressionResultSelector<c>.Instance,
            PositionWalker<c>.Instance,
            StatementResultSelector<c>.Instance);
        // The expression group takes 21 members, again in constructor order and all read through
        // Instance. Some neighbouring entries have similar names, such as StringLiteralWalker,
        // StringTokenWalker, StringSymbolWalker, StringKeyWalker and StringValueWalker, and
        // StartPositionWalker beside EndPositionWalker. An insertion between them shifts every
        // later argument by one place, so each one must be checked against the matching parameter.
        var expCombiners = new ExpCombiners<c, FSharpCore.Unit>(
            ContextAction<c>.Instance,
            IdentifierListWalker<c>.Instance,
            ExpressionPairWalker<c>.Instance,
            IdentifierWalker<c>.Instance,
            QualifiedNameWalker<c>.Instance,
            StringNameWalker<c>.Instance,
            ExpressionValueSelector<c>.Instance,
            IdentifiedExpressionSelector<c>.Instance,
            StringLiteralWalker<c>.Instance,
            StringTokenWalker<c>.Instance,
            EndPositionWalker<c>.Instance,
            IntegerWalker<c>.Instance,
            UnaryExpressionSelector<c>.Instance,
            BinaryExpressionWalker<c>.Instance,
            ConditionalExpressionWalker<c>.Instance,
            SequenceExpressionWalker<c>.Instance,
            ExpressionPairVisitor<c>.Instance,
            StringSymbolWalker<c>.Instance,
            StringKeyWalker<c>.Instance,
            StringValueWalker<c>.Instance,
            StartPositionWalker<c>.Instance);
        // The code group has 29 members. It is built like the groups above: one member per
        // constructor parameter, taken from the Instance member of the type closed over c. Its
        // result type is FSharpCore.Unit, like every other group in this method, so all twelve
        // groups fit the single Combiners<c, FSharpCore.Unit> built at the end.
        var codeCombiners = new CodeCombiners<c, FSharpCore.Unit>(
            ContextUnitAction<c>.Instance,
            DeclarationPairWalker<c>.Instance,
            TypeDeclarationBuilder2<c>.Instance,
            VariableAccumulatorSelector<c>.Instance,
            VariableDeclarationsCombiner<c>.Instance,
            ContextVoidFunction<c>.Instance,
            ParameterDeclarationCombiner<c>.Instance,
            ParameterEvaluationSelector<c>.Instance,
            StatementCombiner<c>.Instance,
            OptionalIdentifierSelector<c>.Instance,
            ProcedureHeaderBuilder<c>.Instance,
            ContextUnitThunk<c>.Instance,
            ProcedureDeclarationCombiner<c>.Instance,
            ProcedureTupleCombiner<c>.Instance,
            ParameterDeclarationBuilder<c>.Instance,
            ContextActionThunk<c>.Instance,
            EventDeclarationCombiner<c>.Instance,
            EventHeaderSelector<c>.Instance,
            DeclarationMerger<c>.Instance,
            QualifiedNameSelector3<c>.Instance,
            EnumValuesSelector<c>.Instance,
            OptionValueHandler2<c>.Instance,
            OptionalIdentifierListBuilder<c>.Instance,
            ArrayRankSelector<c>.Instance,
            DictionaryTypeCombiner<c>.Instance,
            ElementTypeSelector<c>.Instance,
            TypeDefinitionHandler<c>.Instance,
            ExpressionAccumulatorSelector<c>.Instance,
            AnnotationListFolder<c>.Instance);
        // The property group is the second largest, with 46 members. Several names differ only by
        // a trailing digit, such as PropertyFolder here and PropertyFolder2 through
        // PropertyFolder5 in later groups, or ExpressionFolder2 and BinaryExpressionFolder2. These
        // are separate types, so choose the one that matches the parameter type and do not choose
        // by name.
        var propertyCombiners = new PropertyCombiners<c, FSharpCore.Unit>(
            ContextNoOpFunction<c>.Instance,
            PermissionPairFolder<c>.Instance,
            PropertyPermissionInfoVisitor<c>.Instance,
            ContextEmptyAction<c>.Instance,
            PropertyFolder<c>.Instance,
            PropertyIdentifierVisitor<c>.Instance,
            PropertyStringAssignmentVisitor<c>.Instance,
            PropertyStringAttributeVisitor<c>.Instance,
            PropertyStringListVisitor<c>.Instance,
            PropertyLabelBinder2<c>.Instance,
            PropertyValueListFolder<c>.Instance,
            PropertyIdentifierEqualsVisitor<c>.Instance,
            PropertyQualifiedNameVisitor<c>.Instance,
            PropertyIntVisitor<c>.Instance,
            PropertyBoolVisitor<c>.Instance,
            PropertyObjectReferenceVisitor<c>.Instance,
            PropertyObjectReferenceListVisitor<c>.Instance,
            PropertyPermissionFolder<c>.Instance,
            PropertyExpressionBinder<c>.Instance,
            PropertyExpressionPositionBinder2<c>.Instance,
            PropertyTableRelationFolder<c>.Instance,
            PropertyViewExpressionFolder<c>.Instance,
            PropertyOrderByFolder<c>.Instance,
            PropertyConditionFolder<c>.Instance,
            PropertyCalcFormulaFolder<c>.Instance,
            PropertyFieldsFolder<c>.Instance,
            PropertyIdentifierFolder<c>.Instance,
            MethodSignatureFolder<c>.Instance,
            PropertyFolder2<c>.Instance,
            TableRelationsFolder<c>.Instance,
            FieldConditionsFolder<c>.Instance,
            ConditionListFolder<c>.Instance,
            FieldConditionFolder<c>.Instance,
            ExpressionFolder2<c>.Instance,
            FilterExpressionFolder<c>.Instance,
            ExpressionValueFolder2<c>.Instance,
            OperatorExpressionFolder<c>.Instance,
            ExpressionLeafFolder<c>.Instance,
            BinaryExpressionFolder2<c>.Instance,
            BinaryFilterExpressionFolder<c>.Instance,
            FieldFilterFolder<c>.Instance,
            DottedIdentifierFolder<c>.Instance,
            CalcMethodFolder<c>.Instance,
            OrderByFolder<c>.Instance,
            SortDirectionFolder<c>.Instance,
            OrderFieldsFolder<c>.Instance);
        // The page group is the largest, with 63 members. Its last five entries are read through a
        // static Singleton member and not through Instance. Each entry must use whichever static
        // member its own type exposes, so a new entry copied from a neighbour may need that
        // accessor changed.
        var pageCombiners = new PageCombiners<c, FSharpCore.Unit>(
            EmptyFolder<c>.Instance,
            PageControlPairFolder<c>.Instance,
            ConcretePageControlFolder<c>.Instance,
            PageControlFolder<c>.Instance,
            PropertyLookupFolder<c>.Instance,
            PropertyExpressionPositionFolder<c>.Instance,
            PropertyTypeFolder<c>.Instance,
            PropertyIdFolder<c>.Instance,
            PropertyReferenceFolder<c>.Instance,
            UidReferenceFolder<c>.Instance,
            PageGroupInvoker<c>.Instance,
            ContextUnitFunction<c>.Instance,
            PageControlAreaMerger<c>.Instance,
            PageControlPropertyVisitor<c>.Instance,
            ContextUnitThunk2<c>.Instance,
            PageActionMerger<c>.Instance,
            IdentifierPropertyFolder2<c>.Instance,
            IdentifierVisitor<c>.Instance,
            IdentifierPropertyActionFolder<c>.Instance,
            IdentifierRidFolder<c>.Instance,
            IdentifierPropertyCollector<c>.Instance,
            IdentifierPropertyScanner<c>.Instance,
            IdentifierPropertyReader<c>.Instance,
            ConcreteActionPositions<c>.Instance,
            ContextUnitAction2<c>.Instance,
            PageActionAreaMerger<c>.Instance,
            PageActionPositions<c>.Instance,
            VariablePropertyLayoutChecker<c>.Instance,
            TupleListMerger<c>.Instance,
            VariablePropertyPositions<c>.Instance,
            AnalysisViewListMerger<c>.Instance,
            PageActionAreaPositions<c>.Instance,
            PageControlAreaPositions<c>.Instance,
            TupleListFolder<c>.Instance,
            AnalysisViewListFolder<c>.Instance,
            PageFolderFactory<c>.Instance,
            ExtensionFolderFactory<c>.Instance,
            ConcreteControlChangeResult<c>.Instance,
            ControlIdentifierFolder<c>.Instance,
            IdentifierPropertyFolder3<c>.Instance,
            IdentifierListFolder3<c>.Instance,
            ContextUnitFolder<c>.Instance,
            ControlChangeCombiner2<c>.Instance,
            ControlChangeResolver<c>.Instance,
            ConcreteActionChangeResolver<c>.Instance,
            PageActionFolder<c>.Instance,
            PropertyFolder3<c>.Instance,
            ViewIdentifierListFolder<c>.Instance,
            ContextUnitFolderAlt<c>.Instance,
            ActionChangeCombiner2<c>.Instance,
            ActionChangeResolver<c>.Instance,
            ConcreteViewChangeResolver<c>.Instance,
            ViewDeclarationFolder<c>.Instance,
            IdentifierPropertyCombiner6<c>.Instance,
            ViewIdentifierListCombiner<c>.Instance,
            ViewContextFolder<c>.Instance,
            ViewChangeCombiner2<c>.Instance,
            ViewChangeResolver<c>.Instance,
            KeywordViewFolder<c>.Singleton,
            PropertyIdentifierFolder2<c>.Singleton,
            KeywordListFolder<c>.Singleton,
            AnalysisViewChangeMerger<c>.Singleton,
            AnalysisViewChangeListResult<c>.Singleton);
        // The report group has 25 members. All but the last are read through Singleton, and
        // ConcreteDataSetChangeFolder is read through Instance. The six UnitThunk types, named
        // UnitThunkOne through UnitThunkSix, are different types placed at different positions, so
        // each must stay in its own slot. Swapping two of them compiles only if their parameter
        // types match.
        var reportCombiners = new ReportCombiners<c, FSharpCore.Unit>(
            ReportDataItemsResult<c>.Singleton,
            UnitThunkOne<c>.Singleton,
            ReportDataItemsMerger<c>.Singleton,
            ReportDataItemBinder<c>.Singleton,
            UnitThunkTwo<c>.Singleton,
            ReportColumnsMerger<c>.Singleton,
            ExpressionBinder<c>.Singleton,
            UnitThunkThree<c>.Singleton,
            ReportDataItemElementMerger<c>.Singleton,
            ReportElementResult<c>.Singleton,
            ReportLayoutResult<c>.Singleton,
            UnitThunkFour<c>.Singleton,
            ReportLayoutMerger<c>.Singleton,
            PropertyResult2<c>.Singleton,
            ReportLabelResult<c>.Singleton,
            UnitThunkFive<c>.Singleton,
            ReportLabelMerger<c>.Singleton,
            LabelWithAttributesFolder<c>.Singleton,
            IdentifierEqualsStringFolder<c>.Singleton,
            IdentifierColumnsFolder<c>.Singleton,
            PositionedDataItemsFolder<c>.Singleton,
            IdentifierPropertyFolder4<c>.Singleton,
            UnitThunkSix<c>.Singleton,
            DataSetChangeMerger<c>.Singleton,
            ConcreteDataSetChangeFolder<c>.Instance);
        // The table group has 15 members, all read through Instance. Its result type is
        // FSharpCore.Unit, which keeps it in line with the other groups that go into the final
        // Combiners value.
        var tableCombiners = new TableCombiners<c, FSharpCore.Unit>(
            UnitThunk5<c>.Instance,
            KeyMergeReducer<c>.Instance,
            PropertyBuilderFactory<c>.Instance,
            KeyResultSelector<c>.Instance,
            FieldMergeReducer<c>.Instance,
            TypeDefinitionMerger<c>.Instance,
            SystemFieldVisitor<c>.Instance,
            SystemFieldListMerger<c>.Instance,
            IdentifierPropertyMerger<c>.Instance,
            FieldResultSelector<c>.Instance,
            EmptyUnitThunk<c>.Instance,
            FieldGroupMerger2<c>.Instance,
            OptionalIdentifierBuilderFactory<c>.Instance,
            FieldGroupModificationFactory<c>.Instance,
            FieldGroupResultSelector<c>.Instance);
        // The query group has 7 members. Like every group here, it is closed over the same c, so a
        // context value passed through the whole walk has one type across statements, expressions,
        // pages and queries.
        var queryCombiners = new QueryCombiners<c, FSharpCore.Unit>(
            QueryElementResultSelector<c>.Instance,
            DefaultUnitThunk<c>.Instance,
            QueryElementMerger2<c>.Instance,
            AbstractQueryElementResultSelector<c>.Instance,
            ObjectReferenceBuilderFactory<c>.Instance,
            OptionalFieldMerger<c>.Instance,
            FieldAccessResolver<c>.Instance);
        // The XmlPort group has 9 members, filled in the same positional way from Instance members
        // of the types closed over c.
        var xmlPortCombiners = new XmlPortCombiners<c, FSharpCore.Unit>(
            XmlPortNodeFolder<c>.Instance,
            UnitThunk6<c>.Instance,
            XmlPortNodePairFolder<c>.Instance,
            AbstractXmlPortNodeFolder<c>.Instance,
            TableBindingFolder<c>.Instance,
            XmlPortNodeNameFolder<c>.Instance,
            PositionedClosureFactory<c>.Instance,
            PropertyFolder4<c>.Instance,
            ExpressionPositionFolder<c>.Instance);
        // The enum group is the smallest, with 3 members. A change in the EnumCombiners
        // constructor's arity or order needs a matching edit here, because no named arguments
        // guard the mapping.
        var enumCombiners = new EnumCombiners<c, FSharpCore.Unit>(
            UnitProducer<c>.Instance,
            EnumValuePairFolder<c>.Instance,
            IndexedPropertyFolder<c>.Instance);
        // The .NET declaration group has 6 members. Like the other groups, it is built in full
        // before the final constructor runs, since that constructor takes the finished group
        // objects as arguments.
        var dotNetCombiners = new DotNetCombiners<c, FSharpCore.Unit>(
            UnitSupplier<c>.Instance,
            DotNetAssemblyPairFolder<c>.Instance,
            TypeDeclarationFolder<c>.Instance,
            UnitEvaluator<c>.Instance,
            DotNetTypeDeclarationPairFolder<c>.Instance,
            AliasedExpressionClosureFactory<c>.Instance);
        // The object group has 34 members and covers object-level declarations, from property and
        // interface folders to assembly folders. Its entries are also positional and read through
        // Instance.
        var objectCombiners = new ObjectCombiners<c, FSharpCore.Unit>(
            PropertyCombinerFolder<c>.Instance,
            InterfaceDeclarationFactory<c>.Instance,
            PropertyProcedureFolder<c>.Instance,
            InterfaceBlockFolder<c>.Instance,
            PagePropertyFolder<c>.Instance,
            PageBindingSelector<c>.Instance,
            PageExtensionFolder<c>.Instance,
            PageExtensionBinder<c>.Instance,
            PageExtensionAnalysisFolder<c>.Instance,
            PageExtensionSelector<c>.Instance,
            AccumulatorFactory<c>.Instance,
            DataSetSelector<c>.Instance,
            ChangesAccumulatorFactory<c>.Instance,
            ObjectRefAccumulatorFactory<c>.Instance,
            FoldAccumulatorFactory<c>.Instance,
            TableBindingFactory<c>.Instance,
            ObjectBindingFactory<c>.Instance,
            QueryElementFolder<c>.Instance,
            QueryBindingFolder<c>.Instance,
            PageLayoutFolder<c>.Instance,
            PortSchemaFolder<c>.Instance,
            ProcedureEventFolder<c>.Instance,
            ProcedureBindingFolder<c>.Instance,
            EnumValueFolder<c>.Instance,
            InterfacedTypeFolder<c>.Instance,
            ReferencedTypeFolder<c>.Instance,
            PropertyFolder5<c>.Instance,
            ReferencedPropertyFolder<c>.Instance,
            PropertyIdFolder2<c>.Instance,
            ReferencedPropertyIdFolder<c>.Instance,
            NamedPropertyFolder<c>.Instance,
            PropertyAssemblyFolder<c>.Instance,
            NamedAssemblyFolder<c>.Instance);

        // The twelve groups are passed in a fixed order: statements, expressions, code,
        // properties, pages, reports, tables, queries, XmlPorts, enums, .NET and objects. This
        // order must match the Combiners constructor. The constructor's generic arguments are <c,
        // FSharpCore.Unit>, so a group built with any other result type would not compile here.
        return new Combiners<c, FSharpCore.Unit>(
            stmtCombiners,
            expCombiners,
            codeCombiners,
            propertyCombiners,
            pageCombiners,
            reportCombiners,
            tableCombiners,
            queryCombiners,
            xmlPortCombiners,
            enumCombiners,
            dotNetCombiners,
            objectCombiners
        );
    }

    /// <summary>
    /// This is an expression-bodied property, so each access reads CombinerRegistry.IntCombiners
    /// again; nothing is cached in this class. The context type is fixed to FSharpCore.Unit and the
    /// result type is int. What gets tallied is decided by the registry member.
    /// </summary>
    public static Combiners<FSharpCore.Unit, int> CountCombiners =>
        Folding.CombinerTallies.CombinerRegistry.IntCombiners;

    /// <summary>
    /// MaxCombiners has the same shape as CountCombiners and differs only in reading
    /// CombinerRegistry.OtherIntCombiners. Its int results are therefore defined wholly by that
    /// registry member.
    /// </summary>
    public static Combiners<FSharpCore.Unit, int> MaxCombiners =>
        Folding.CombinerTallies.CombinerRegistry.OtherIntCombiners;
}
