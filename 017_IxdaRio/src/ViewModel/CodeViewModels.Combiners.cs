/*
 * Builds a table of per-node-kind handlers for the syntax tree, with a NodePath as input and a
 * sequence of Container as the result. The handlers are built in two passes. The first pass builds
 * a default for every grammar group: statements, expressions, code declarations, properties,
 * pages, reports, tables, queries, XmlPorts, enums, .NET declarations and objects. The second pass
 * swaps in view handlers for statements and expressions only, and passes the other ten groups
 * through unchanged. Three of the expression views are built with the WorkspaceSymbolIndex. Every
 * other handler used here is either a shared `Instance` or a default built around one empty
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ObjectModel = System.Collections.ObjectModel;
using Threading = System.Threading.Tasks;
using Serilog;
using Vallavan.Syntax;
using Vallavan.Index;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel {
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Builds a new Combiners on every call, so the index passed in is captured only by the
        /// handler objects made here. Any instance reached through `Instance` is shared across
        /// calls. Only `index` is passed on to the handlers shown here. The returned value's
        /// statement and expression groups differ from `defaults`; all other groups are the same
        /// objects that `defaults` holds.
        /// </summary>
        public static Combiners<NodePath, global::System.Collections.Generic.IEnumerable<Container>> Combiners(string source, NodePath fragmentNodePath, WorkspaceSymbolIndex index)
        {
            // Holds one empty F# sequence, created through SeqModule and typed as
            // IEnumerable<Container>. Every default whose constructor takes an argument receives
            // this same value. These are mostly kinds with no child nodes, such as literals, empty
            // lists, empty sections, exit and break statements, and permissions. The remaining
            // defaults are parameterless singletons reached through `Instance`.
            var empty = global::Microsoft.FSharp.Collections.SeqModule.Empty<Container>();
            // Assembles the full default table, twelve group records in the order the Combiners
            // constructor expects them. Every argument, in this call and in each nested group
            // constructor, is positional. Inserting, removing or reordering an entry therefore
            // moves each later handler into the slot of a different node kind, and the compiler
            // may not catch this when neighbouring slots share a type. This table exists so that
            // the statement and expression groups below can reuse single members through their
            // `f…` fields, and so the return statement can hand over the other ten groups as they
            // are.
            var defaults = new Combiners<NodePath, IEnumerable<Container>>(
                new StmtCombiners<NodePath, IEnumerable<Container>>(
                    StatementListDefault.Instance,
                    new EmptyStatementDefault(empty),
                    CompoundStatementDefault.Instance,
                    AssignmentStatementDefault.Instance,
                    ExpressionStatementDefault.Instance,
                    IfStatementDefault.Instance,
                    WhileStatementDefault.Instance,
                    CaseStatementDefault.Instance,
                    CaseListDefault.Instance,
                    new EmptyCaseDefault(empty),
                    CaseLineDefault.Instance,
                    new EmptyCaseElseDefault(empty),
                    CaseElseDefault.Instance,
                    WithStatementDefault.Instance,
                    RepeatStatementDefault.Instance,
                    ForStatementDefault.Instance,
                    ForEachStatementDefault.Instance,
                    ExpressionBlockStatementDefault.Instance,
                    new ExitStatementDefault(empty),
                    ExitValueStatementDefault.Instance,
                    new BreakStatementDefault(empty),
                    AssertErrorStatementDefault.Instance),
                new ExpCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyExpressionDefault(empty),
                    IdentifierSequenceDefault.Instance,
                    MemberExpressionDefault.Instance,
                    new IdentifierExpressionDefault(empty),
                    new StringLiteralDefault(empty),
                    ParenthesizedExpressionDefault.Instance,
                    QualifiedExpressionDefault.Instance,
                    new DecimalLiteralDefault(empty),
                    new DateLiteralDefault(empty),
                    new KeywordLiteralDefault(empty),
                    new IntegerLiteralDefault(empty),
                    UnaryExpressionDefault.Instance,
                    BinaryExpressionDefault.Instance,
                    IndexExpressionDefault.Instance,
                    CallExpressionDefault.Instance,
                    new TimeLiteralDefault(empty),
                    new DateTimeLiteralDefault(empty),
                    new CharLiteralDefault(empty),
                    new BooleanLiteralDefault(empty)),
                new CodeCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyVariableSectionDefault(empty),
                    VariableSectionListDefault.Instance,
                    VariableDeclarationDefault.Instance,
                    VariableDeclarationBlockDefault.Instance,
                    VariableDeclarationListDefault.Instance,
                    new EmptyParameterDefault(empty),
                    ParameterListDefault.Instance,
                    ParameterDefault.Instance,
                    new ProcedureBodyDefault(empty),
                    ReturnTypeDefault.Instance,
                    ProcedureHeaderDefault.Instance,
                    new EmptyProcedureDefault(empty),
                    ProcedureListDefault.Instance,
                    ProcedureDefault.Instance,
                    EventHeaderDefault.Instance,
                    new EmptyEventDefault(empty),
                    EventListDefault.Instance,
                    EventDefault.Instance,
                    new ObjectMembersDefault(empty),
                    SimpleTypeDefault.Instance,
                    ArrayTypeDefault.Instance,
                    DictionaryTypeDefault.Instance,
                    ListTypeDefault.Instance,
                    new EmptyTypeDefault(empty),
                    AnnotationDefault.Instance,
                    AnnotationListDefault.Instance),
                new PropertyCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyPermissionDefault(empty),
                    PermissionListDefault.Instance,
                    new PermissionDefault(empty),
                    new EmptyPropertyDefault(empty),
                    PropertyListDefault.Instance,
                    new IdentifierPropertyDefault(empty),
                    new StringPropertyDefault(empty),
                    new LabelPropertyDefault(empty),
                    new OptionMembersPropertyDefault(empty),
                    new StringPairsPropertyDefault(empty),
                    new IdentifierPairsPropertyDefault(empty),
                    new IntegerPropertyDefault(empty),
                    new BooleanPropertyDefault(empty),
                    new ObjectReferencePropertyDefault(empty),
                    new ObjectReferenceListPropertyDefault(empty),
                    PermissionsPropertyDefault.Instance,
                    ExpressionPropertyDefault.Instance,
                    ConditionExpressionPropertyDefault.Instance,
                    TableRelationPropertyDefault.Instance,
                    ViewExpressionPropertyDefault.Instance,
                    OrderByPropertyDefault.Instance,
                    ConditionsPropertyDefault.Instance,
                    CalcFormulaPropertyDefault.Instance,
                    IdentifierListPropertyDefault.Instance,
                    FieldReferencePropertyDefault.Instance,
                    TriggerPropertyDefault.Instance,
                    PropertySectionDefault.Instance,
                    TableRelationListDefault.Instance,
                    TableRelationDefault.Instance,
                    ConditionListDefault.Instance,
                    ConditionDefault.Instance,
                    new StringConditionDefault(empty),
                    new FilterConditionDefault(empty),
                    FieldConditionDefault.Instance,
                    FieldEqualityDefault.Instance,
                    new CalcFormulaDefault(empty),
                    OrderByListDefault.Instance,
                    OrderByDefault.Instance,
                    ViewExpressionDefault.Instance),
                new PageCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyPageControlDefault(empty),
                    PageControlListDefault.Instance,
                    PageControlDefault.Instance,
                    PageControlSequenceDefault.Instance,
                    PageLabelDefault.Instance,
                    PageFieldDefault.Instance,
                    PagePartDefault.Instance,
                    PageSystemPartDefault.Instance,
                    PageUserControlDefault.Instance,
                    PageChartPartDefault.Instance,
                    PageGroupDefault.Instance,
                    new EmptyPageControlAreaDefault(empty),
                    PageControlAreaListDefault.Instance,
                    PageControlAreaDefault.Instance,
                    new EmptyPageActionDefault(empty),
                    PageActionListDefault.Instance,
                    PageActionDefault.Instance,
                    new PageActionSeparatorDefault(empty),
                    PageActionGroupDefault.Instance,
                    PageActionReferenceDefault.Instance,
                    PageSystemActionDefault.Instance,
                    PageActionItemDefault.Instance,
                    new EmptyPageActionAreaDefault(empty),
                    PageActionAreaListDefault.Instance,
                    PageActionAreaDefault.Instance,
                    PageViewDefault.Instance,
                    PageViewListDefault.Instance,
                    PageActionsDefault.Instance,
                    PageLayoutDefault.Instance,
                    PageViewsDefault.Instance,
                    PageBodyDefault.Instance,
                    PageExtensionBodyDefault.Instance,
                    ControlChangeItemDefault.Instance,
                    ControlAddDefault.Instance,
                    ControlModifyDefault.Instance,
                    ControlMoveDefault.Instance,
                    new EmptyControlChangeDefault(empty),
                    ControlChangeListDefault.Instance,
                    PageExtensionLayoutDefault.Instance,
                    ActionChangeItemDefault.Instance,
                    ActionAddDefault.Instance,
                    ActionModifyDefault.Instance,
                    ActionMoveDefault.Instance,
                    new EmptyActionChangeDefault(empty),
                    ActionChangeListDefault.Instance,
                    PageExtensionActionsDefault.Instance,
                    ViewChangeItemDefault.Instance,
                    ViewAddDefault.Instance,
                    ViewModifyDefault.Instance,
                    ViewMoveDefault.Instance,
                    new EmptyViewChangeDefault(empty),
                    ViewChangeListDefault.Instance,
                    PageExtensionViewsDefault.Instance),
                new ReportCombiners<NodePath, IEnumerable<Container>>(
                    ReportDatasetDefault.Instance,
                    new EmptyDataItemDefault(empty),
                    DataItemListDefault.Instance,
                    DataItemDefault.Instance,
                    new EmptyColumnDefault(empty),
                    ColumnListDefault.Instance,
                    ColumnDefault.Instance,
                    new EmptyDataItemElementDefault(empty),
                    DataItemElementListDefault.Instance,
                    ReportElementDefault.Instance,
                    ReportLayoutDefault.Instance,
                    new EmptyReportLayoutDefault(empty),
                    ReportLayoutListDefault.Instance,
                    RenderingLayoutDefault.Instance,
                    ReportLabelItemDefault.Instance,
                    new EmptyReportLabelDefault(empty),
                    ReportLabelListDefault.Instance,
                    new ReportLabelDefault(empty),
                    new ReportLabelPairsDefault(empty),
                    DataSetAddColumnDefault.Instance,
                    DataSetAddDataItemDefault.Instance,
                    DataSetModifyDefault.Instance,
                    new EmptyDataSetChangeDefault(empty),
                    DataSetChangeListDefault.Instance,
                    DataSetChangeItemDefault.Instance),
                new TableCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyKeyDefault(empty),
                    KeyListDefault.Instance,
                    KeyDefault.Instance,
                    KeysDefault.Instance,
                    FieldListDefault.Instance,
                    FieldDefault.Instance,
                    FieldModifyDefault.Instance,
                    FieldsDefault.Instance,
                    new EmptyFieldGroupDefault(empty),
                    FieldGroupListDefault.Instance,
                    FieldGroupDefault.Instance,
                    FieldGroupChangeDefault.Instance,
                    FieldGroupsDefault.Instance),
                new QueryCombiners<NodePath, IEnumerable<Container>>(
                    QueryElementsDefault.Instance,
                    new EmptyQueryElementDefault(empty),
                    QueryElementListDefault.Instance,
                    QueryElementItemDefault.Instance,
                    QueryDataItemDefault.Instance,
                    QueryColumnDefault.Instance,
                    QueryFilterDefault.Instance),
                new XmlPortCombiners<NodePath, IEnumerable<Container>>(
                    XmlPortSchemaDefault.Instance,
                    new EmptyXmlPortNodeDefault(empty),
                    XmlPortNodeListDefault.Instance,
                    XmlPortNodeItemDefault.Instance,
                    XmlPortTableElementDefault.Instance,
                    XmlPortTextElementDefault.Instance,
                    XmlPortFieldElementDefault.Instance,
                    XmlPortTextAttributeDefault.Instance,
                    XmlPortFieldAttributeDefault.Instance),
                new EnumCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyEnumValueDefault(empty),
                    EnumValueListDefault.Instance,
                    EnumValueDefault.Instance),
                new DotNetCombiners<NodePath, IEnumerable<Container>>(
                    new EmptyAssemblyDefault(empty),
                    AssemblyListDefault.Instance,
                    AssemblyDefault.Instance,
                    new EmptyDotNetTypeDefault(empty),
                    DotNetTypeListDefault.Instance,
                    DotNetTypeDefault.Instance),
                new ObjectCombiners<NodePath, IEnumerable<Container>>(
                    CodeunitBodyDefault.Instance,
                    CodeunitDefault.Instance,
                    ControlAddInBodyDefault.Instance,
                    ControlAddInDefault.Instance,
                    PageObjectBodyDefault.Instance,
                    PageObjectDefault.Instance,
                    PageExtensionObjectBodyDefault.Instance,
                    PageExtensionObjectDefault.Instance,
                    PageCustomizationBodyDefault.Instance,
                    PageCustomizationDefault.Instance,
                    ReportBodyDefault.Instance,
                    ReportObjectDefault.Instance,
                    ReportExtensionBodyDefault.Instance,
                    ReportExtensionDefault.Instance,
                    TableBodyDefault.Instance,
                    TableObjectDefault.Instance,
                    TableExtensionDefault.Instance,
                    QueryBodyDefault.Instance,
                    QueryObjectDefault.Instance,
                    XmlPortBodyDefault.Instance,
                    XmlPortObjectDefault.Instance,
                    InterfaceBodyDefault.Instance,
                    InterfaceObjectDefault.Instance,
                    EnumBodyDefault.Instance,
                    EnumObjectDefault.Instance,
                    EnumExtensionDefault.Instance,
                    ProfileObjectDefault.Instance,
                    PermissionSetDefault.Instance,
                    PermissionSetExtensionDefault.Instance,
                    EntitlementDefault.Instance,
                    DotNetBodyDefault.Instance,
                    DotNetObjectDefault.Instance));

            // Keeps the default statement group so four of its members can be reused: fStmtEmpty,
            // fStmtExp, fCaseEmpty and fCaseElseEmpty. Reading them from `defaults` reuses the
            // same objects built above rather than constructing new ones.
            var defaultStmt = defaults.StmtCombiners;
            // Builds the statement group that is actually returned. It has twenty-two slots in the
            // same positional order as the default group: eighteen view singletons and the four
            // reused defaults. The empty statement, the expression statement, the empty case and
            // the empty case-else keep their default handlers. Exit and break statements get views
            // here instead of the empty-sequence defaults they had above. None of these statement
            // views takes the symbol index. Any reordering must mirror the StmtCombiners parameter
            // order exactly, for the same reason given for the default table.
            var stmtCombiners = new StmtCombiners<NodePath, IEnumerable<Container>>(
                StatementListView.Instance,
                defaultStmt.fStmtEmpty,
                CompoundStatementView.Instance,
                AssignmentStatementView.Instance,
                defaultStmt.fStmtExp,
                IfStatementView.Instance,
                WhileStatementView.Instance,
                CaseStatementView.Instance,
                CaseListView.Instance,
                defaultStmt.fCaseEmpty,
                CaseLineView.Instance,
                defaultStmt.fCaseElseEmpty,
                CaseElseView.Instance,
                WithStatementView.Instance,
                RepeatStatementView.Instance,
                ForStatementView.Instance,
                ForEachStatementView.Instance,
                ExpressionBlockStatementView.Instance,
                ExitStatementView.Instance,
                ExitValueStatementView.Instance,
                BreakStatementView.Instance,
                AssertErrorStatementView.Instance);

            // Keeps the default expression group so that fExpressionEmpty and fIdentifierSequence
            // can be carried into the returned expression group unchanged. Those are the only two
            // expression slots that are not replaced by a view.
            var defaultExp = defaults.ExpCombiners;
            // Returns the final table. The first argument is the statement group built above, and
            // the second is a new expression group of nineteen slots. Seventeen of those slots are
            // views. IdentifierExpressionView, QualifiedExpressionView and IntegerLiteralView are
            // constructed here with `index`, so they are new objects on each call; the other
            // fourteen views are shared singletons. String, decimal, date, keyword, time,
            // date-time, char and boolean literals also move from the empty-sequence defaults to
            // views. The last ten arguments pass the code, property, page, report, table, query,
            // XmlPort, enum, .NET and object groups straight from `defaults`, so nodes of those
            // kinds are handled by the default handlers. Giving any of those groups its own views
            // means building a new group record here in place of the `defaults.` reference. That
            // record must use the same positional layout as the matching group in the default
            // table.
            return new Combiners<NodePath, IEnumerable<Container>>(
                stmtCombiners,
                new ExpCombiners<NodePath, IEnumerable<Container>>(
                    defaultExp.fExpressionEmpty,
                    defaultExp.fIdentifierSequence,
                    MemberExpressionView.Instance,
                    new IdentifierExpressionView(index),
                    StringLiteralView.Instance,
                    ParenthesizedExpressionView.Instance,
                    new QualifiedExpressionView(index),
                    DecimalLiteralView.Instance,
                    DateLiteralView.Instance,
                    KeywordLiteralView.Instance,
                    new IntegerLiteralView(index),
                    UnaryExpressionView.Instance,
                    BinaryExpressionView.Instance,
                    IndexExpressionView.Instance,
                    CallExpressionView.Instance,
                    TimeLiteralView.Instance,
                    DateTimeLiteralView.Instance,
                    CharLiteralView.Instance,
                    BooleanLiteralView.Instance),
                defaults.CodeCombiners,
                defaults.PropertyCombiners,
                defaults.PageCombiners,
                defaults.ReportCombiners,
                defaults.TableCombiners,
                defaults.QueryCombiners,
                defaults.XmlPortCombiners,
                defaults.EnumCombiners,
                defaults.DotNetCombiners,
                defaults.ObjectCombiners);
        }
    }
}
