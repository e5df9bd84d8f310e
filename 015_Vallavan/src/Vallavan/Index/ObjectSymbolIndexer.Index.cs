/*
 * Builds a symbol index for one source object by running a single fold over its syntax tree. A
 * default set of context-aware sequence combiners is created for the top container level. For each
 * syntax area (code, properties, pages, reports, tables, queries, XMLports, enums, .NET), a
 * combiner record is rebuilt from those defaults, with chosen slots swapped for indexers built
 * from the same options. The assembled Combiners go to Folder.Fold, which starts from an empty
 * result sequence. The folded sequence is returned with a truncation flag that one indexer can set
 * during the fold.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Results = System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>;

namespace Vallavan.Index;

public static partial class ObjectSymbolIndexer
{
    /// <summary>
    /// Returns the fold's sequence of search results and the state of the truncation flag. Each
    /// call builds fresh combiner and indexer objects, so nothing created here carries over from
    /// one call to the next.
    /// </summary>
    public static ObjectSymbolIndexResult Index(ObjectSymbolIndexOptions options)
    {
        // Mutable cell shared by reference with DotNetTypeIndexBuilder. It starts false and is
        // read only at the return, so writes made before Fold returns show up in the result.
        // Passing a plain bool instead would hand the builder a copy and lose its updates.
        var truncated = new FSharpRef<bool>(false);

        // Every slot not overridden below is taken from this record. It is typed for
        // ContainerLevel contexts and results that are sequences of
        // ObjectIndexSearchResult<SymbolContext>. Its argument is the same top container level
        // later used as the fold's starting context.
        var defaults = SuperCombiner.ContextSeqCombiners<ContainerLevel, ObjectIndexSearchResult<SymbolContext>>(
            ContainerLevel.ContainerLevelTop
        );

        // The constructor arguments are positional, so each custom indexer must sit in the exact
        // slot of the default it replaces. Two slots of the same type could be swapped without a
        // compile error.
        var code = defaults.CodeCombiners;
        // The inline lambda discards the folded option identifiers and positions it receives. It
        // builds a new TableFieldIndexer on every call and invokes it with just the context and
        // type definition. DotNetTypeIndexBuilder is the only indexer anywhere in this method that
        // is given the truncated cell.
        var codeCombiners = new CodeCombiners<ContainerLevel, Results>(
            code.fVariableDeclarationEmpty,
            code.fVariableDeclarationSequence,
            new SearchResultFunction(options),
            code.fVariableDeclarations,
            code.fVariableDeclarationsList,
            code.fParameterDeclarationEmpty,
            code.fParameterDeclarationSequence,
            new ParameterDeclarationIndexer(options),
            code.fProcedureBody,
            new ProcedureHeaderIndexer(options),
            code.fProcedureHeader,
            code.fProcedureDeclarationEmpty,
            code.fProcedureDeclarationSequence,
            new ProcedureDeclarationIndexer(options),
            code.fEventHeader,
            code.fEventDeclarationEmpty,
            code.fEventDeclarationSequence,
            code.fEventDeclaration,
            code.fCode,
            new DotNetTypeIndexBuilder(options, truncated),
            // An Option type is a leaf type node like the simple types (its members add none).
            FuncConvert.FromFunc((ContainerLevel ctx, Vallavan.Syntax.TypeDefinition td, Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, Results> _, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> _) => new TableFieldIndexer(options).Invoke(ctx, td)),
            code.fOptionValue,
            code.fOptionValues,
            new FieldModificationIndexer(options),
            new KeyValueIndexBuilder(options),
            new TableKeyIndexer(options),
            new TableFieldIndexer(options),
            code.fAnnotation,
            code.fAnnotations
        );

        // Property combiners follow the same pattern. Permission, condition, filter, order-by and
        // view-expression slots keep their defaults, while many individual property slots are
        // filled with option-built closures and indexers.
        var property = defaults.PropertyCombiners;
        // Table relation, view, order-by, link, field list and page field reference property slots
        // keep their defaults. Each custom object sits in the position of the default it
        // displaces.
        var propertyCombiners = new PropertyCombiners<ContainerLevel, Results>(
            property.fPermissionEmpty,
            property.fPermissionSequence,
            property.fPermission,
            property.fPropertyEmpty,
            property.fPropertySequence,
            new IndexSearchInvoker(options),
            new PropertyIndexBuilder(options),
            new PropertyFallbackIndexBuilder(options),
            new ListKeyIndexClosure(options),
            new LabelAttributesClosure(options),
            new OptionIdentifierListClosure(options),
            property.fMultiLanguageProperty,
            property.fInterfaceImplementationsProperty,
            new IntValueIndexClosure(options),
            new PropertyBooleanIndexer(options),
            new ObjectReferenceIndexClosure(options),
            property.fObjectReferencesProperty,
            new FoldedPermissionIndexClosure(options),
            new FoldedExpressionClosure(options),
            new FoldedExpressionPositionClosure(options),
            property.fTableRelationProperty,
            property.fViewProperty,
            property.fOrderByProperty,
            property.fLinkProperty,
            new CalcFormulaIndexer(options),
            property.fFieldListProperty,
            property.fPageFieldReferenceProperty,
            new FoldedAnnotationClosure(options),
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
            property.fViewExpression
        );

        // Page combiners replace several control, area, action and view slots with indexers. The
        // add, modify and move change slots for controls, actions, views and analysis views all
        // keep their defaults, as do the empty and sequence slots for those changes.
        var page = defaults.PageCombiners;
        var pageCombiners = new PageCombiners<ContainerLevel, Results>(
            page.fPageControlEmpty,
            page.fPageControlSequence,
            new PageControlIndexer(options),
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
            new PageAreaSearchFactory(options),
            page.fPageActionEmpty,
            page.fPageActionSequence,
            new PageActionIndexer(options),
            new PageControlNameIndexer(options),
            new PageActionAreaIndexer(options),
            new ActionRefSequenceFactory(options),
            new CustomActionSequenceFactory(options),
            new PageActionPropertyIndexer(options),
            new FileUploadSequenceFactory(options),
            page.fPageAction,
            page.fPageActionAreaEmpty,
            page.fPageActionAreaSequence,
            new ObjectSymbolSearchClosure(options),
            new PageExtensionLayoutIndexer(options),
            page.fPageViewList,
            page.fAnalysisView,
            page.fAnalysisViewList,
            page.fPageActions,
            page.fPageLayout,
            page.fPageViews,
            page.fAnalysisViews,
            new PageViewIndexer(options),
            page.fRequestPageExtension,
            page.fControlChange,
            page.fControlAddChange,
            page.fControlModifyChange,
            page.fControlMoveChange,
            page.fControlChangeEmpty,
            page.fControlChangeSequence,
            page.fPageExtensionLayout,
            page.fActionChange,
            page.fActionAddChange,
            page.fActionModifyChange,
            page.fActionMoveChange,
            page.fActionChangeEmpty,
            page.fActionChangeSequence,
            page.fPageExtensionActions,
            page.fViewChange,
            page.fViewAddChange,
            page.fViewModifyChange,
            page.fViewMoveChange,
            page.fViewChangeEmpty,
            page.fViewChangeSequence,
            page.fPageExtensionViews,
            page.fAnalysisViewAddChange,
            page.fAnalysisViewModifyChange,
            page.fAnalysisViewMoveChange,
            page.fAnalysisViewChangeList,
            page.fPageExtensionAnalysisViews
        );

        // Report combiners override only two slots: the ones following the data item sequence and
        // the column sequence slots. Layouts, labels, rendering and dataset change slots keep
        // their defaults.
        var report = defaults.ReportCombiners;
        var reportCombiners = new ReportCombiners<ContainerLevel, Results>(
            report.fDataSet,
            report.fReportDataItemsEmpty,
            report.fReportDataItemsSequence,
            new ReportDataItemIndexer(options),
            report.fReportColumnsEmpty,
            report.fReportColumnsSequence,
            new ReportColumnIndexBuilder(options),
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
            report.fReportLabel,
            report.fMultilanguageReportLabel,
            report.fDataSetAddColumnsChange,
            report.fDataSetAddDataItemsChange,
            report.fDataSetModifyChange,
            report.fDataSetChangeEmpty,
            report.fDataSetChangeSequence,
            report.fDataSetChange
        );

        // Table combiners swap in builders for the key, field and field group slots. System
        // fields, field and field group modifications, and the empty and sequence cases keep their
        // defaults.
        var table = defaults.TableCombiners;
        var tableCombiners = new TableCombiners<ContainerLevel, Results>(
            table.fKeyEmpty,
            table.fKeySequence,
            new KeyIndexBuilder(options),
            table.fKeys,
            table.fFieldSequence,
            new FieldIndexBuilder(options),
            table.fSystemField,
            table.fSystemFields,
            table.fFieldModification,
            table.fFields,
            table.fFieldGroupEmpty,
            table.fFieldGroupSequence,
            new FieldGroupIndexBuilder(options),
            table.fFieldGroupModification,
            table.fFieldGroups
        );

        // Query combiners keep the element list, empty, sequence and single element defaults and
        // override only the last three slots.
        var query = defaults.QueryCombiners;
        var queryCombiners = new QueryCombiners<ContainerLevel, Results>(
            query.fElements,
            query.fElementEmpty,
            query.fElementSequence,
            query.fElement,
            new QueryElementIndexer(options),
            new QueryColumnIndexBuilder(options),
            new QueryElementFieldIndexer(options)
        );

        // XMLport combiners keep the schema, node empty, node sequence and node defaults and
        // override the last five slots.
        var xmlPort = defaults.XmlPortCombiners;
        var xmlPortCombiners = new XmlPortCombiners<ContainerLevel, Results>(
            xmlPort.fSchema,
            xmlPort.fNodeEmpty,
            xmlPort.fNodeSequence,
            xmlPort.fNode,
            new XmlPortNodeIndexer(options),
            new XmlPortNodeNameIndexer(options),
            new IndexSearchState(options),
            new TextAttributeIndexFunc(options),
            new FieldAttributeIndexFunc(options)
        );

        // Only the final enum slot is replaced; the empty and sequence slots keep the defaults'
        // handling of enum value lists.
        var enumeration = defaults.EnumCombiners;
        var enumCombiners = new EnumCombiners<ContainerLevel, Results>(
            enumeration.fEnumValueEmpty,
            enumeration.fEnumValueSequence,
            new EnumValueIndexFunc(options)
        );

        // Statement, expression and object combiners pass through from the defaults unchanged. The
        // .NET record is built inline, keeping its assembly and type declaration list slots and
        // replacing only its last slot. The sub-records must appear in the order the Combiners
        // constructor declares them.
        var dotNet = defaults.DotNetCombiners;
        var combiners = new Combiners<ContainerLevel, Results>(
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
            new DotNetCombiners<ContainerLevel, Results>(
                dotNet.fDotNetAssemblyEmpty,
                dotNet.fDotNetAssemblySequence,
                dotNet.fDotNetAssembly,
                dotNet.fDotNetTypeDeclarationEmpty,
                dotNet.fDotNetTypeDeclarationSequence,
                new DotNetTypeIndexFunc(options)
            ),
            defaults.ObjectCombiners
        );

        // Fold walks options.sourceObject from the top container level. It uses
        // ContainerLevelContextBuilder to derive contexts, takes RecursionControl.NoCal as its
        // recursion control, and is seeded with an empty sequence. C# evaluates arguments left to
        // right, so truncated.contents is read only after Fold has returned and captures whatever
        // was written up to that point.
        return new ObjectSymbolIndexResult(
            Folder.Folder.Fold<ContainerLevel, Results>(
                options.sourceObject,
                ContainerLevel.ContainerLevelTop,
                ContainerLevelContextBuilder,
                RecursionControl.NoCal<ContainerLevel>(),
                Enumerable.Empty<ObjectIndexSearchResult<SymbolContext>>(),
                combiners
            ),
            truncated.contents
        );
    }
}
