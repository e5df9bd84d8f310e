/*
 * Builds two shared syntax folders over Vallavan.Index.ContainerLevel once, the first time the
 * class is used. One is the plain identity context builder. The other takes the identity builder's
 * functions for most syntax kinds but swaps in nine ObjectSymbolIndexer lower-level handlers:
 * statements, page layout, page actions, keys, fields, field groups, property context, query
 * elements and XmlPort schema. A mutable counter sits beside them as shared process-wide state.
 */
using static Vallavan.Folder.ContextBuilder;

namespace GraphTraversal
{
    /// <summary>
    /// Static with only static members, so each field exists once per application domain and every
    /// user of the class sees the same two folders and the same counter.
    /// </summary>
    internal static class DefaultContextBuilder
    {
        /// <summary>
        /// Most of its slots hold the same functions as the identity builder. The nine exceptions
        /// are filled from ObjectSymbolIndexer, so use this folder where those node kinds need the
        /// indexer's handling rather than the identity builder's.
        /// </summary>
        internal static readonly SyntaxFolder<Vallavan.Index.ContainerLevel> ConfiguredBuilder;
        /// <summary>
        /// The unmodified result of IdentityContextBuilder, with no indexer handler swapped into
        /// any slot.
        /// </summary>
        internal static readonly SyntaxFolder<Vallavan.Index.ContainerLevel> IdentityBuilder;
        /// <summary>
        /// Starts at the default of zero because the static constructor never assigns it, and one
        /// copy is shared by every caller. Increments from several threads at once can lose updates
        /// unless they use Interlocked.
        /// </summary>
        internal static int Counter;

        /// <summary>
        /// The runtime runs this once, before the first read of any static field, so both folders
        /// are ready and are never reassigned afterwards. If anything here throws, the type fails
        /// to initialize, and every later access to the class throws TypeInitializationException.
        /// </summary>
        static DefaultContextBuilder()
        {
            // Assigned first but not reused below. Each slot of ConfiguredBuilder calls
            // IdentityContextBuilder again and reads a single function from that result.
            IdentityBuilder = IdentityContextBuilder<Vallavan.Index.ContainerLevel>();
            // The arguments are positional, so each must stay at the index the SyntaxFolder
            // constructor expects. For example, LowerLevelForStatement is the tenth argument,
            // between fParameterDeclaration and fReturnType. Moving it one place would hand it to
            // a different node kind, or fail to compile if the two slots take different types. To
            // redirect another node kind, replace only its identity member at the same position,
            // as is done for fields, keys and the other indexer slots.
            ConfiguredBuilder = new SyntaxFolder<Vallavan.Index.ContainerLevel>(
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fExpression,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fStatement,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fCase,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fCaseElse,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fTypeDefinition,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fOptionValue,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fVariableDeclaration,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fVariableDeclarations,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fParameterDeclaration,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForStatement.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReturnType,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fProcedureHeader,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fProcedureDeclaration,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fEventHeader,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fEventDeclaration,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fCode,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPermission,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fProperty,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fTableRelation,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fCondition,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConditionExpression,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fOrderByExpression,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fViewExpression,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fCodeunitBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fInterfaceBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageControl,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageControlArea,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPageLayout.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcretePageControl,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcreteControlChange,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPageActions.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageAction,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageActionArea,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcretePageAction,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcreteActionChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageView,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fAnalysisView,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcreteViewChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fControlChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fActionChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fViewChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fAnalysisViewChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fPageExtensionBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fKey,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForKeys.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fField,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fSystemField,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForFields.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fFieldGroup,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForFieldGroups.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fTableBody,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPropertyContext.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fRequestPageExtension,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fDataSet,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportDataItem,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportDataItems,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportDataItemElement,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportColumn,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportElement,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fRendering,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportLayout,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fLabels,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportLabel,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fReportExtensionBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fDataSetChange,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fConcreteDataSetChange,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForQueryElements.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fQueryElement,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForXmlPortSchema.Instance,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fXmlPortNode,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fQueryBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fXmlPortBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fEnumValue,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fEnumBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fControlAddInBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fDotNetBody,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fDotNetAssembly,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fDotNetTypeDeclaration,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fAnnotation,
                IdentityContextBuilder<Vallavan.Index.ContainerLevel>().fNavObject);
        }
    }
}
