/*
 * Builds two SyntaxFolder instances whose state is an F# list of identifiers, once, in a static
 * constructor. IdentityContext is the plain identity folder from ContextBuilder. DependencyContext
 * takes every handler of a second identity folder except for its first constructor argument, which
 * is ObjectDependencyIndexer.BinaryOpIdentifierExtractor.Instance. A fold with DependencyContext
 * therefore differs from the identity fold only where that first handler applies. Both fields are
 * read-only after the static constructor runs, and all callers share the same instances.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Folder;
using static Vallavan.Folder.ContextBuilder;
using Vallavan.Workspace;

namespace GraphTraversal;

/// <summary>
/// Holds no instance state; the runtime runs the explicit static constructor before either field is
/// first read.
/// </summary>
internal static class FolderContexts
{
    /// <summary>
    /// Marked never-browsable, so debugger variable windows do not show this field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SyntaxFolder<FSharpList<Identifier>> DependencyContext;

    /// <summary>
    /// Identity fold over the syntax tree with a list of identifiers as state, also hidden from
    /// debugger views.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SyntaxFolder<FSharpList<Identifier>> IdentityContext;

    static FolderContexts()
    {
        // Built by its own ContextBuilder call, separately from the folder that supplies handlers
        // below.
        IdentityContext = ContextBuilder.IdentityContextBuilder<FSharpList<Identifier>>();
        // A second identity folder whose handlers are read one field at a time below; only those
        // handlers are kept, and the folder itself is not stored.
        SyntaxFolder<FSharpList<Identifier>> identity = ContextBuilder.IdentityContextBuilder<FSharpList<Identifier>>();
        // The argument order must match the SyntaxFolder constructor exactly: the first slot takes
        // the extractor in place of an identity handler, and each later slot takes the identity
        // handler of the same name, from fStatement through fNavObject.
        DependencyContext = new SyntaxFolder<FSharpList<Identifier>>(
            ObjectDependencyIndexer.BinaryOpIdentifierExtractor.Instance,
            identity.fStatement,
            identity.fCase,
            identity.fCaseElse,
            identity.fTypeDefinition,
            identity.fOptionValue,
            identity.fVariableDeclaration,
            identity.fVariableDeclarations,
            identity.fParameterDeclaration,
            identity.fProcedureBody,
            identity.fReturnType,
            identity.fProcedureHeader,
            identity.fProcedureDeclaration,
            identity.fEventHeader,
            identity.fEventDeclaration,
            identity.fCode,
            identity.fPermission,
            identity.fProperty,
            identity.fTableRelation,
            identity.fCondition,
            identity.fConditionExpression,
            identity.fOrderByExpression,
            identity.fViewExpression,
            identity.fCodeunitBody,
            identity.fInterfaceBody,
            identity.fPageControl,
            identity.fPageControlArea,
            identity.fPageLayout,
            identity.fConcretePageControl,
            identity.fConcreteControlChange,
            identity.fPageActions,
            identity.fPageAction,
            identity.fPageActionArea,
            identity.fConcretePageAction,
            identity.fConcreteActionChange,
            identity.fPageView,
            identity.fAnalysisView,
            identity.fConcreteViewChange,
            identity.fControlChange,
            identity.fActionChange,
            identity.fViewChange,
            identity.fAnalysisViewChange,
            identity.fPageBody,
            identity.fPageExtensionBody,
            identity.fKey,
            identity.fKeys,
            identity.fField,
            identity.fSystemField,
            identity.fFields,
            identity.fFieldGroup,
            identity.fFieldGroups,
            identity.fTableBody,
            identity.fRequestPage,
            identity.fRequestPageExtension,
            identity.fDataSet,
            identity.fReportDataItem,
            identity.fReportDataItems,
            identity.fReportDataItemElement,
            identity.fReportColumn,
            identity.fReportElement,
            identity.fRendering,
            identity.fReportLayout,
            identity.fLabels,
            identity.fReportLabel,
            identity.fReportBody,
            identity.fReportExtensionBody,
            identity.fDataSetChange,
            identity.fConcreteDataSetChange,
            identity.fQueryElements,
            identity.fQueryElement,
            identity.fXmlPortSchema,
            identity.fXmlPortNode,
            identity.fQueryBody,
            identity.fXmlPortBody,
            identity.fEnumValue,
            identity.fEnumBody,
            identity.fControlAddInBody,
            identity.fDotNetBody,
            identity.fDotNetAssembly,
            identity.fDotNetTypeDeclaration,
            identity.fAnnotation,
            identity.fNavObject);
    }
}
