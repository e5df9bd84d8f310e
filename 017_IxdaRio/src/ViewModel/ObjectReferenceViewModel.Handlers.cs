/*
 * Supplies the handlers and validators behind an object reference's commands, each wrapped as an
 * F# function of the command argument. Handlers read qualifiedObjectRef.Value, which can throw
 * InvalidOperationException; the validators call resolvedStatus, which turns that exception into a
 * condition failure so the command is disabled instead of failing when run. Copying and opening
 * the source are F# async work that is deferred until the async is started. Clearing code lines
 * also resets the flag that the can-clear predicate reads.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

public partial class ObjectReferenceViewModel
{
    /// <summary>
    /// Shared builder for the deferred work of the source-code handlers.
    /// </summary>
    static readonly FSharpAsyncBuilder async = ExtraTopLevelOperators.DefaultAsyncBuilder;

    /// <summary>
    /// The object's link, for navigation to it.
    /// </summary>
    SemanticAnalysis.Link ObjectLink() =>
        SemanticAnalysis.Link.NewExternalObjectLink(this.qualifiedObjectRef.Value, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.ValueNone);

    /// <summary>
    /// A command on the object can run only when the reference resolves to one object.
    /// </summary>
    CommandArgumentStatus resolvedStatus()
    {
        try
        {
            // Reading Value is the whole check; the result is discarded, and a throw means the
            // reference does not resolve.
            _ = this.qualifiedObjectRef.Value;
            return CommandArgumentStatus.Enabled;
        }
        catch (InvalidOperationException error)
        {
            // The exception's message becomes the reason given for the disabled command.
            return CommandArgumentStatus.NewConditionFailure(error.Message);
        }
    }

    /// <summary>
    /// Navigation errors go to a dialog, following the given error policy.
    /// </summary>
    internal FSharpFunc<object, Unit> navigate() =>
        FuncConvert.FromAction<object>(_ =>
            this.context.Navigator.GoTo(new NavigatorOptions(ObjectLink(), null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog)));

    internal FSharpFunc<object, Unit> selectModule() =>
        FuncConvert.FromAction<object>(_ => this.context.SelectModule(this.qualifiedObjectRef.Value.Module));

    internal FSharpFunc<object, Unit> findSystemFunctionUsagesHandler() =>
        FuncConvert.FromAction<object>(_ => this.context.SystemFunctionSearchWindow(this.qualifiedObjectRef.Value));

    internal FSharpFunc<object, CommandArgumentStatus> findSystemFunctionUsagesValidator() =>
        FuncConvert.FromFunc<object, CommandArgumentStatus>(_ => resolvedStatus());

    /// <summary>
    /// Table relations can be explored from a table only.
    /// </summary>
    internal FSharpFunc<object, Unit> exploreTableRelationsHandler() =>
        FuncConvert.FromAction<object>(_ => this.context.ExploreTableRelations(this.qualifiedObjectRef.Value));

    /// <summary>
    /// The table check comes first, so a non-table object gets the table message even when its
    /// reference also fails to resolve.
    /// </summary>
    internal FSharpFunc<object, CommandArgumentStatus> exploreTableRelationsValidator() =>
        FuncConvert.FromFunc<object, CommandArgumentStatus>(_ =>
            this.qualifiableObjectRef.Object.Type != Vallavan.Syntax.ObjectType.Table
                ? CommandArgumentStatus.NewConditionFailure("Table relations can be explored for tables only.")
                : resolvedStatus());

    /// <summary>
    /// The object's source text, read from the workspace.
    /// </summary>
    string objectSourceText() => this.context.ObjectSource(this.qualifiableObjectRef).Source.ReadText();

    /// <summary>
    /// Delay postpones reading the source and writing the clipboard until the returned async runs;
    /// it then completes with the empty async.
    /// </summary>
    internal FSharpFunc<object, FSharpAsync<Unit>> copyObjectSourceCodeToClipboardHandler() =>
        FuncConvert.FromFunc<object, FSharpAsync<Unit>>(_ => async.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ =>
        {
            System.Windows.Clipboard.SetText(objectSourceText());
            return async.Zero();
        })));

    internal FSharpFunc<object, CommandArgumentStatus> copyObjectSourceCodeToClipboardValidator() =>
        FuncConvert.FromFunc<object, CommandArgumentStatus>(_ => resolvedStatus());

    /// <summary>
    /// The source is read only when the async runs, then passed to the shell to open as a temporary
    /// text file.
    /// </summary>
    internal FSharpFunc<object, FSharpAsync<Unit>> openObjectSourceCodeInTextEditorHandler() =>
        FuncConvert.FromFunc<object, FSharpAsync<Unit>>(_ => async.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ =>
            Shell.OpenTemporaryTextFileAsync(objectSourceText()))));

    internal FSharpFunc<object, CommandArgumentStatus> openObjectSourceCodeInTextEditorValidator() =>
        FuncConvert.FromFunc<object, CommandArgumentStatus>(_ => resolvedStatus());

    /// <summary>
    /// Missing diagnostic text copies an empty string rather than null.
    /// </summary>
    internal FSharpFunc<object, Unit> copyDiagnosticInfoToClipboard() =>
        FuncConvert.FromAction<object>(_ => System.Windows.Clipboard.SetText(this.diagnosticText ?? ""));

    internal FSharpFunc<object, bool> canClearCodeLineSelections() =>
        FuncConvert.FromFunc<object, bool>(_ => this.hasSelectedCodeLines);

    /// <summary>
    /// Forgets the marked code lines of this object.
    /// </summary>
    internal FSharpFunc<object, Unit> clearCodeLineSelections() =>
        FuncConvert.FromAction<object>(_ =>
        {
            // Only this object's registrations are cleared, passed as Some of its reference.
            this.context.ClearCodeLineMarkRegistrations(FSharpOption<QualifiedObjectReference>.Some(this.qualifiedObjectRef.Value));
            // Reset after clearing; canClearCodeLineSelections reads hasSelectedCodeLines.
            this.HasSelectedCodeLines = false;
        });

    internal FSharpFunc<object, Unit> saveObjectAst() =>
        FuncConvert.FromAction<object>(_ => this.context.SaveObjectAstDialog());

    public IAppWorkspace Context => this.context;

    /// <summary>
    /// Null when the view model has no module definition.
    /// </summary>
    public string ModuleName => this.moduleDefinition != null ? this.moduleDefinition.Name : null;
}
