using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Vallavan.Graph.SyntaxTranslation;
using ContextBuilderModule = Vallavan.Folder.ContextBuilder;

namespace Support
{
  /// <summary>
  /// Holds the step-recording context builders shared by every walk over source object syntax
  /// trees; both are built once by the static constructor and never reassigned.
  /// </summary>
  internal static class FolderContexts
  {
    /// <summary>
    /// Records a path step for each property and each field node it passes; every other node kind
    /// leaves the step list as it receives it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ContextBuilderModule.SyntaxFolder<FSharpList<Step>> FoldingBuilder;

    /// <summary>
    /// Leaves the step list unchanged at every node, for walks that need no path steps.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ContextBuilderModule.SyntaxFolder<FSharpList<Step>> IdentityBuilder;

    /// <summary>
    /// Nothing in this type reads or writes this counter, so any meaning it carries comes from its
    /// callers.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int ReferenceCount;

    /// <summary>
    /// The arguments below are matched to the constructor by position. The property prepender sits
    /// where the identity builder's property callback would go, and the field prepender where its
    /// field callback would go. If the constructor's parameter list is reordered, or a node kind is
    /// added to it, this list has to be updated to match. Otherwise a prepender can end up on the
    /// wrong node kind without any compile error, because many of the slots share the same delegate
    /// type.
    /// </summary>
    static FolderContexts()
    {
      // Built separately from the folding builder so callers can walk a tree without recording any
      // steps.
      FolderContexts.IdentityBuilder = Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>();
      // Copies every callback of the identity builder except two, so the only behaviour that
      // differs from an identity walk is the path step recorded for properties and for fields.
      FolderContexts.FoldingBuilder = new ContextBuilderModule.SyntaxFolder<FSharpList<Step>>(
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fExpression,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fStatement,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fCase,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fCaseElse,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fTypeDefinition,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fVariableDeclaration,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fVariableDeclarations,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fParameterDeclaration,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fProcedureBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReturnType,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fProcedureHeader,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fProcedureDeclaration,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fEventHeader,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fEventDeclaration,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fCode,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPermission,
        PropertyStepPrepender.Instance,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fTableRelation,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fCondition,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConditionExpression,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fOrderByExpression,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fViewExpression,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fCodeunitBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fInterfaceBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageControl,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageControlArea,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageLayout,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcretePageControl,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcreteControlChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageActions,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageAction,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageActionArea,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcretePageAction,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcreteActionChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageView,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcreteViewChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fControlChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fActionChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fViewChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fPageExtensionBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fKey,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fKeys,
        FieldStepPrepender.Instance,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fFields,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fFieldGroup,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fFieldGroups,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fTableBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fRequestPage,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fRequestPageExtension,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fDataSet,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportDataItem,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportDataItems,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportDataItemElement,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportColumn,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportElement,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fRendering,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportLayout,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fLabels,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportLabel,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fReportExtensionBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fDataSetChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fConcreteDataSetChange,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fQueryElements,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fQueryElement,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fXmlPortSchema,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fXmlPortNode,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fQueryBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fXmlPortBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fEnumValue,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fEnumBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fControlAddInBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fDotNetBody,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fDotNetAssembly,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fDotNetTypeDeclaration,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fAnnotation,
        Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<FSharpList<Step>>().fNavObject);
    }
  }
}
