/*
 * Holds two shared syntax folders whose context type is an F# list of Step values. Both are built
 * once by the static constructor and exposed as read-only static fields for other code in the
 * assembly. IdentityBuilder is the plain identity context builder. FoldingBuilder copies that
 * builder's handlers slot by slot, except two: the slot right after fPermission uses
 * PropertyStepPrepender.Instance, and the slot right after fKeys uses FieldStepPrepender.Instance.
 * A static integer counter sits alongside them, shared process-wide.
 */
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Vallavan.Graph.SyntaxTranslation;
using ContextBuilderModule = Vallavan.Folder.ContextBuilder;

namespace Support
{
  /// <summary>
  /// Static-only holder, so callers read the folders directly and never create instances; internal
  /// keeps the folders inside this assembly.
  /// </summary>
  internal static class FolderContexts
  {
    /// <summary>
    /// Folder that differs from IdentityBuilder only in the two slots filled by the Property and
    /// Field prepender instances; readonly means the reference is fixed once the static constructor
    /// has run. The attribute hides it from debugger variable windows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ContextBuilderModule.SyntaxFolder<FSharpList<Step>> FoldingBuilder;

    /// <summary>
    /// Unmodified identity folder for the same Step-list context, kept beside FoldingBuilder so
    /// callers can pick either one. Also hidden from the debugger.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ContextBuilderModule.SyntaxFolder<FSharpList<Step>> IdentityBuilder;

    /// <summary>
    /// Mutable static counter, not readonly and with no initializer, so it starts at zero and any
    /// code in the assembly can change it; there is no locking here, so concurrent updates are not
    /// coordinated by this class. Hidden from the debugger like the other fields.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int ReferenceCount;

    /// <summary>
    /// The runtime runs this once, before the first access to any static member, and it is the only
    /// place the readonly fields can be assigned. If it throws, the type stays unusable: later
    /// accesses raise TypeInitializationException rather than seeing null fields.
    /// </summary>
    static FolderContexts()
    {
      // Neither field is read in this constructor, so the order of the two assignments does not
      // matter.
      FolderContexts.IdentityBuilder = ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>();
      // The SyntaxFolder constructor takes its handlers by position, so each argument must keep
      // its index. Moving the PropertyStepPrepender or FieldStepPrepender entry by one place would
      // put it in a neighboring slot. It would then either fail to compile or, if the handler
      // types match, quietly apply to the wrong syntax node. Every other argument is read from a
      // call to IdentityContextBuilder with the same type argument, so those slots take the
      // identity handlers. To change how another node kind is folded, replace only the argument at
      // that node's position, for example the one named fTableRelation, and leave the rest
      // untouched.
      FolderContexts.FoldingBuilder = new ContextBuilderModule.SyntaxFolder<FSharpList<Step>>(
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fExpression,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fStatement,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fCase,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fCaseElse,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fTypeDefinition,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fOptionValue,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fVariableDeclaration,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fVariableDeclarations,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fParameterDeclaration,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fProcedureBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReturnType,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fProcedureHeader,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fProcedureDeclaration,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fEventHeader,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fEventDeclaration,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fCode,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPermission,
        PropertyStepPrepender.Instance,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fTableRelation,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fCondition,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConditionExpression,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fOrderByExpression,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fViewExpression,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fCodeunitBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fInterfaceBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageControl,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageControlArea,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageLayout,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcretePageControl,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcreteControlChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageActions,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageAction,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageActionArea,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcretePageAction,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcreteActionChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageView,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fAnalysisView,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcreteViewChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fControlChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fActionChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fViewChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fAnalysisViewChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fPageExtensionBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fKey,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fKeys,
        FieldStepPrepender.Instance,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fSystemField,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fFields,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fFieldGroup,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fFieldGroups,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fTableBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fRequestPage,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fRequestPageExtension,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fDataSet,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportDataItem,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportDataItems,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportDataItemElement,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportColumn,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportElement,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fRendering,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportLayout,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fLabels,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportLabel,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fReportExtensionBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fDataSetChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fConcreteDataSetChange,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fQueryElements,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fQueryElement,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fXmlPortSchema,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fXmlPortNode,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fQueryBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fXmlPortBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fEnumValue,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fEnumBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fControlAddInBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fDotNetBody,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fDotNetAssembly,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fDotNetTypeDeclaration,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fAnnotation,
        ContextBuilderModule.IdentityContextBuilder<FSharpList<Step>>().fNavObject);
    }
  }
}
