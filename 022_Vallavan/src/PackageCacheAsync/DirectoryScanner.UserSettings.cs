/*
 * Async workflow closures that record a workspace, load user settings and write XML elements, each
 * a function object that the F# async primitives call in turn. Recording starts a tracing
 * activity, parses the code-workspace file, then passes the user settings option and the parsed
 * definition to a handler. Loading settings shares one reference cell between the step that fills
 * it from the settings file and a delayed step that reads it, so the read comes after the load has
 * finished. Element writing opens an XML element, runs the caller's action, closes the element,
 * and sends any exception to a handler tied to the element's own activity. Smaller closures write
 * file content as base64, test folder ancestry and filter file kinds.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Vallavan.Workspace.Recorder;

namespace PackageCacheAsync
{
  internal static partial class DirectoryScanner
  {
    internal sealed partial class ActivityTraceClosure : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Runs as the body of the RecordWorkspaceAsync activity, and the activity argument is not
      /// used. Parsing runs synchronously inside this call, so a parse failure is thrown from here
      /// before any settings work is built.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity _arg36)
      {
        // RunSynchronously blocks the calling thread until parsing ends. Both optional arguments
        // are null, which is None, so the default timeout and cancellation token apply.
        var workspaceDefinition = FSharpAsync.RunSynchronously(global::Vallavan.Workspace.WorkspaceDefinitionParser.ParseWorkspaceDefinitionFileAsync(codeWorkspacePath), null, null);
        var def = workspaceDefinition.workspaceResult;
        FSharpResult<WorkspaceDefinition, Exception> fSharpResult = def;
        // Tag 0 is the Ok case of FSharpResult. Any other tag is Error and carries the exception
        // that parsing produced.
        if (fSharpResult.Tag != 0)
        {
          Exception exceptionValue = fSharpResult.ErrorValue;
          // ExceptionDispatchInfo rethrows the original exception with its stack trace kept,
          // instead of wrapping it in a new one.
          global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exceptionValue).Throw();
          // Throw never returns, so this line only gives the branch the ending the language
          // requires.
          throw new global::System.Exception("Unreachable code detected.");
        }
        WorkspaceDefinition item = fSharpResult.ResultValue;
        // The settings async is only built here. MakeAsync joins it to the handler so both run
        // when the returned workflow starts, and the handler gets the settings option along with
        // the path and the parsed definition.
        var computation = Recorder.getUserSettings();
        FSharpFunc<FSharpOption<VsCodeSettings>, FSharpAsync<Unit>> binder = new CodeWorkspaceSettingsHandler(Recorder, codeWorkspacePath, item);
        return AsyncPrimitives.MakeAsync(new SettingsOptionBinding(computation, binder));
      }
    }
    [Serializable]
    internal sealed class RecordWorkspaceStart : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspaceRecorder Recorder;
      public FilePath codeWorkspacePath;
      [DebuggerNonUserCode]
      internal RecordWorkspaceStart(WorkspaceRecorder Recorder, FilePath codeWorkspacePath)
      {
        this.Recorder = Recorder;
        this.codeWorkspacePath = codeWorkspacePath;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Using disposes the activity when the workflow completes or fails, which ends the trace
        // span. The body receives that same activity.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceRecorder.RecordWorkspaceAsync", ActivityKind.Internal), new ActivityTraceClosure(Recorder, codeWorkspacePath));
      }
    }
    [Serializable]
    internal sealed class CaptureUserSettings : FSharpFunc<VsCodeSettings, FSharpAsync<Unit>>
    {
      /// <summary>
      /// Shared with the closure that reads it. It holds None until deserialized settings are
      /// stored.
      /// </summary>
      public FSharpRef<FSharpOption<VsCodeSettings>> result;
      [DebuggerNonUserCode]
      internal CaptureUserSettings(FSharpRef<FSharpOption<VsCodeSettings>> result)
      {
        this.result = result;
      }
      public override FSharpAsync<Unit> Invoke(VsCodeSettings settings)
      {
        // Runs only when deserialization succeeds. A failure skips this step and goes straight out
        // of the workflow.
        result.contents = FSharpOption<VsCodeSettings>.Some(settings);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
    [Serializable]
    internal sealed class BindSettingsLoad : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<VsCodeSettings> computation;
      public FSharpFunc<VsCodeSettings, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode]
      internal BindSettingsLoad(FSharpAsync<VsCodeSettings> computation, FSharpFunc<VsCodeSettings, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // Runs the settings load first, then passes the deserialized value to the binder.
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }
    [Serializable]
    internal sealed class ReturnSettings : FSharpFunc<AsyncActivation<FSharpOption<VsCodeSettings>>, AsyncReturn>
    {
      public FSharpOption<VsCodeSettings> value;
      [DebuggerNonUserCode]
      internal ReturnSettings(FSharpOption<VsCodeSettings> value)
      {
        this.value = value;
      }
      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<VsCodeSettings>> ctxt)
      {
        // Completes the continuation at once with the captured option, with no further async work.
        return AsyncActivation<FSharpOption<VsCodeSettings>>.Success(ctxt, value);
      }
    }
    [Serializable]
    internal sealed class ReadSettingsResult : FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>>
    {
      public FSharpRef<FSharpOption<VsCodeSettings>> result;
      [DebuggerNonUserCode]
      internal ReadSettingsResult(FSharpRef<FSharpOption<VsCodeSettings>> result)
      {
        this.result = result;
      }
      public override FSharpAsync<FSharpOption<VsCodeSettings>> Invoke(Unit unitVar)
      {
        // The cell is read when the delayed step runs, which is after the load step, so it sees
        // the stored settings. Reading it while the workflow was being built would give None.
        FSharpOption<VsCodeSettings> settings = result.contents;
        return AsyncPrimitives.MakeAsync(new ReturnSettings(settings));
      }
    }
    [Serializable]
    internal sealed class ReturnSettingsComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>>
    {
      public FSharpAsync<FSharpOption<VsCodeSettings>> computation2;
      [DebuggerNonUserCode]
      internal ReturnSettingsComputation(FSharpAsync<FSharpOption<VsCodeSettings>> computation2)
      {
        this.computation2 = computation2;
      }
      public override FSharpAsync<FSharpOption<VsCodeSettings>> Invoke(Unit unitVar0)
      {
        // Ignores its unit input and returns the prebuilt delayed read, so each run of the
        // sequence reads the cell afresh.
        return computation2;
      }
    }
    [Serializable]
    internal sealed class SettingsBindStep : FSharpFunc<AsyncActivation<FSharpOption<VsCodeSettings>>, AsyncReturn>
    {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>> part2;
      [DebuggerNonUserCode]
      internal SettingsBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<VsCodeSettings>> ctxt)
      {
        // Puts the load step before the read step. The read starts only after the load completes
        // without error.
        return AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    }
    [Serializable]
    internal sealed class LoadUserSettingsBody : FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>>
    {
      public WorkspaceRecorder @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LoadUserSettingsBody(WorkspaceRecorder @this)
      {
          this.@this = @this;
      }
      public override FSharpAsync<FSharpOption<VsCodeSettings>> Invoke(Unit unitVar)
      {
        // A new cell is made on each invocation, so separate loads do not share results.
        var result = new FSharpRef<FSharpOption<VsCodeSettings>>(FSharpOption<VsCodeSettings>.None);
        FSharpAsync<Unit> loadSettings;
        FilePath userSettingsPath = @this.options.UserSettingsPath;
        // The existence check happens when this body runs. For example, if no file is at the
        // settings path, the load step does nothing and the result is None. If a readable file is
        // there, the result is Some settings.
        if (File.Exists(userSettingsPath.Name))
        {
          // Deserialization errors are not caught here, so they fail the whole workflow.
          FSharpAsync<VsCodeSettings> computation = VsCodeSettingsSerializer.DeserializeAsync(@this.options.UserSettingsPath);
          FSharpFunc<VsCodeSettings, FSharpAsync<Unit>> binder = new CaptureUserSettings(result);
          loadSettings = AsyncPrimitives.MakeAsync(new BindSettingsLoad(computation, binder));
        }
        else
        {
          loadSettings = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        // Delay defers reading the cell until the sequence reaches this step.
        FSharpAsync<FSharpOption<VsCodeSettings>> readResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ReadSettingsResult(result));
        FSharpFunc<Unit, FSharpAsync<FSharpOption<VsCodeSettings>>> part2 = new ReturnSettingsComputation(readResult);
        return AsyncPrimitives.MakeAsync(new SettingsBindStep(loadSettings, part2));
      }
    }
    [Serializable]
    internal sealed class EndElementStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspaceRecorder @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EndElementStep(WorkspaceRecorder @this)
      {
          this.@this = @this;
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg3)
      {
        // Closes the element opened by WriteElementBody. This step runs only after the caller's
        // action succeeds.
        @this.writer.WriteEndElement();
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
    [Serializable]
    internal sealed class BindUnitStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public FSharpAsync<Unit> action;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      [DebuggerNonUserCode]
      internal BindUnitStep2(FSharpAsync<Unit> action, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
      {
        this.action = action;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, action, binder);
      }
    }
    [Serializable]
    internal sealed class WriteElementBody : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspaceRecorder @this;
      public string name;
      public FSharpAsync<Unit> action;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WriteElementBody(WorkspaceRecorder @this, string name, FSharpAsync<Unit> action)
      {
          this.@this = @this;
          this.name = name;
          this.action = action;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // The start tag is written when the delayed body runs, not when the workflow is built, so
        // it stays in order with the writes the action makes.
        @this.writer.WriteStartElement(name);
        FSharpFunc<Unit, FSharpAsync<Unit>> binder = new EndElementStep(@this);
        // Runs the action between the start and end tags, then the end step.
        return AsyncPrimitives.MakeAsync(new BindUnitStep2(action, binder));
      }
    }
    [Serializable]
    internal sealed class ElementErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      public Activity elementActivity;
      [DebuggerNonUserCode]
      internal ElementErrorHandler(Activity elementActivity)
      {
        this.elementActivity = elementActivity;
      }
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
      {
        // Every exception is handled, because the handler always returns Some. The exception and
        // the element's activity go to RecordAndRethrow, and the workflow it returns runs in place
        // of the failed one.
        return FSharpOption<FSharpAsync<Unit>>.Some(DirectoryScanner.RecordAndRethrow(elementActivity, x));
      }
    }
    [Serializable]
    internal sealed class ElementTryWith : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public Activity elementActivity;
      public FSharpAsync<Unit> computation;
      [DebuggerNonUserCode]
      internal ElementTryWith(Activity elementActivity, FSharpAsync<Unit> computation)
      {
        this.elementActivity = elementActivity;
        this.computation = computation;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // The try-with covers the whole element: the start tag, the action and the end tag.
        return AsyncPrimitives.TryWith(ctxt, computation, new ElementErrorHandler(elementActivity));
      }
    }
    [Serializable]
    internal sealed class ElementActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
      public WorkspaceRecorder @this;
      public string name;
      public FSharpAsync<Unit> action;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ElementActivityBody(WorkspaceRecorder @this, string name, FSharpAsync<Unit> action)
      {
          this.@this = @this;
          this.name = name;
          this.action = action;
      }
      public override FSharpAsync<Unit> Invoke(Activity elementActivity)
      {
        // Delay keeps the start-tag write inside the try-with, so a failure while writing it is
        // handled too.
        FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WriteElementBody(@this, name, action));
        return AsyncPrimitives.MakeAsync(new ElementTryWith(elementActivity, computation));
      }
    }
    [Serializable]
    internal sealed class WriteElementAsyncBody : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public WorkspaceRecorder @this;
      public string name;
      public FSharpAsync<Unit> action;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WriteElementAsyncBody(WorkspaceRecorder @this, string name, FSharpAsync<Unit> action)
      {
          this.@this = @this;
          this.name = name;
          this.action = action;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Each element write gets its own activity, which Using disposes when the element workflow
        // ends. This is the activity that the error handler records against.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceRecorder.WriteElementAsync", ActivityKind.Internal), new ElementActivityBody(@this, name, action));
      }
    }
    [Serializable]
    internal sealed class WriteFileContentBody : FSharpFunc<Unit, Unit>
    {
      public WorkspaceRecorder @this;
      public WorkspaceRecorderFileContent content;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WriteFileContentBody(WorkspaceRecorder @this, WorkspaceRecorderFileContent content)
      {
          this.@this = @this;
          this.content = content;
      }
      public override Unit Invoke(Unit unitVar0)
      {
        // Both attributes are written before the content text, because an XML start tag's
        // attributes must all come before its content.
        @this.writeAttr("sha256", content.sha256Hash);
        @this.writeAttr("encoding", "base64");
        // Base64 is written with no line breaks. For example, the three bytes of "abc" become
        // "YWJj", so every three bytes become four characters.
        @this.writer.WriteString(global::System.Convert.ToBase64String(content.contentBytes.Span, Base64FormattingOptions.None));
        // Null is the unit value.
        return null;
      }
    }
    [Serializable]
    internal sealed class FolderContainsPathPredicate : FSharpFunc<WorkspaceFolder, bool>
    {
      public FilePath path;
      [DebuggerNonUserCode]
      internal FolderContainsPathPredicate(FilePath path)
      {
        this.path = path;
      }
      public override bool Invoke(WorkspaceFolder folder)
      {
        // True when the folder's absolute path is an ancestor of the path, compared without regard
        // to case. For example, a folder at C:\Src matches c:\src\app.json.
        return folder.absolutePath.IsAncestorOf(path, PathComparison.CaseInsensitive);
      }
    }
    [Serializable]
    internal sealed class FileKindFilters : FSharpFunc<WorkspaceRecorderFileKind, bool>
    {
      [DebuggerNonUserCode]
      internal FileKindFilters()
      {
      }
      public override bool Invoke(WorkspaceRecorderFileKind _arg6)
      {
        WorkspaceRecorderFileKind appJson = WorkspaceRecorderFileKind.AppJson;
        // Uses generic structural equality. Only the AppJson kind passes, and every other kind
        // returns false.
        return _arg6.Equals(appJson, LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// One shared instance is enough because the filter holds no state.
      /// </summary>
      internal static readonly FileKindFilters Instance = new FileKindFilters();
    }
    [Serializable]
    internal sealed class CompletedUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerNonUserCode]
      internal CompletedUnitAsync()
      {
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
      {
        // Completes at once with unit, which is represented by null.
        return AsyncActivation<Unit>.Success(ctxt, null);
      }
      internal static readonly CompletedUnitAsync Instance = new CompletedUnitAsync();
    }
    [Serializable]
    internal sealed class PostScanStepHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerNonUserCode]
      internal PostScanStepHolder()
      {
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg9)
      {
        // Ignores its input and returns an async that finishes at once with no effect.
        return AsyncPrimitives.MakeAsync(CompletedUnitAsync.Instance);
      }
      internal static readonly PostScanStepHolder Instance = new PostScanStepHolder();
    }
    [Serializable]
    internal sealed partial class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      /// <summary>
      /// Runs first, and its unit result is passed to the binder.
      /// </summary>
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    }
  }
}
