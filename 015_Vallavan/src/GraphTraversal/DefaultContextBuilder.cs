using static Vallavan.Folder.ContextBuilder;

namespace GraphTraversal
{
    /// <summary>
    /// Holds the shared context builders used when walking object syntax trees with a
    /// ContainerLevel context. Both are built once in the static constructor and are read-only
    /// afterwards.
    /// </summary>
    internal static class DefaultContextBuilder
    {
        internal static readonly SyntaxFolder<Vallavan.Index.ContainerLevel> ConfiguredBuilder;
        internal static readonly SyntaxFolder<Vallavan.Index.ContainerLevel> IdentityBuilder;
        /// <summary>
        /// Never read or written in this class. Being a mutable static, any increments made
        /// elsewhere are not synchronised here.
        /// </summary>
        internal static int Counter;

        static DefaultContextBuilder()
        {
            // Kept separately so callers can walk a tree without changing the level, and as the
            // base from which every unlowered slot of ConfiguredBuilder is taken.
            IdentityBuilder = IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>();
            // The arguments are positional, so each must stay in the slot of the same
            // ContextBuilder constructor parameter. Moving one shifts every later function into
            // the wrong node kind without a compile error whenever the neighbouring delegate types
            // match.
            ConfiguredBuilder = new SyntaxFolder<Vallavan.Index.ContainerLevel>(
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fExpression,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fStatement,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fCase,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fCaseElse,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fTypeDefinition,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fVariableDeclaration,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fVariableDeclarations,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fParameterDeclaration,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForStatement.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReturnType,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fProcedureHeader,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fProcedureDeclaration,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fEventHeader,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fEventDeclaration,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fCode,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPermission,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fProperty,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fTableRelation,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fCondition,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConditionExpression,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fOrderByExpression,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fViewExpression,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fCodeunitBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fInterfaceBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageControl,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageControlArea,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPageLayout.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcretePageControl,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcreteControlChange,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPageActions.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageAction,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageActionArea,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcretePageAction,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcreteActionChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageView,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcreteViewChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fControlChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fActionChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fViewChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fPageExtensionBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fKey,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForKeys.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fField,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForFields.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fFieldGroup,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForFieldGroups.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fTableBody,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForPropertyContext.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fRequestPageExtension,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fDataSet,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportDataItem,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportDataItems,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportDataItemElement,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportColumn,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportElement,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fRendering,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportLayout,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fLabels,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportLabel,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fReportExtensionBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fDataSetChange,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fConcreteDataSetChange,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForQueryElements.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fQueryElement,
                Vallavan.Index.ObjectSymbolIndexer.LowerLevelForXmlPortSchema.Instance,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fXmlPortNode,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fQueryBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fXmlPortBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fEnumValue,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fEnumBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fControlAddInBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fDotNetBody,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fDotNetAssembly,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fDotNetTypeDeclaration,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fAnnotation,
                IdentitySyntaxFolder<Vallavan.Index.ContainerLevel>().fNavObject);
        }
    }
}
