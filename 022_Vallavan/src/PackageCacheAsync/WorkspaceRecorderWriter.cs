/*
 * Builds two traced asynchronous writes for a WorkspaceRecorder out of chains of F# async
 * closures. One chain records a directory and the other records the user settings file. Each entry
 * point starts a System.Diagnostics activity, hands it to DefaultAsyncBuilder.Using, and passes a
 * delayed body to writeElementAsync under the name "Directory" or "UserSettings". The directory
 * body writes a name attribute and then awaits scanDirectoryContentsAsync. The settings body reads
 * the settings file entry, writes it along with any AL package cache paths, and turns exceptions
 * into an "error" attribute.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace PackageCacheAsync {
    internal static partial class DirectoryScanner {
        /// <summary>
        /// Async step that runs computation, which is the directory contents scan, and then hands
        /// its unit result to binder. DirectoryScanBody builds it with
        /// DeferredUnitAsyncFactory.Singleton as the binder, so this step finishes only after both
        /// have run.
        /// </summary>
        [global::System.Serializable]
internal sealed class BindDirectoryScan : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    /// <summary>
    /// The scan async to run first. Like binder, it is hidden from the debugger's variable view.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindDirectoryScan(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) : base() {
        this.computation = computation;
        this.binder = binder;
    }
    /// <summary>
    /// AsyncPrimitives.Bind starts computation under ctxt and, on success, calls binder with the
    /// result and continues ctxt with the async that binder returns. An exception or cancellation
    /// in computation goes straight to ctxt without calling binder.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
    }
}
/// <summary>
/// Body of the Directory element. DirectoryElementActivity wraps it in Delay, so none of its writes
/// happen until the body async is started.
/// </summary>
[global::System.Serializable]
internal sealed class DirectoryScanBody : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    /// <summary>
    /// The recorder whose options, writeAttr and scanDirectoryContentsAsync this body uses. The
    /// same instance is passed unchanged through every closure of the directory chain.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The directory to name and scan, taken unchanged from ScanDirectoryTraced.
    /// </summary>
    public global::Vallavan.FileSystem.FilePath directoryPath;
    /// <summary>
    /// Passed as is to scanDirectoryContentsAsync; this body does not read it.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DirectoryScanBody(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
    }
    /// <summary>
    /// Writes the name attribute synchronously, then returns an async that runs the contents scan
    /// followed by the singleton continuation. The attribute is therefore written before
    /// scanDirectoryContentsAsync is even called.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(Unit unitVar) {
        global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder = this.@this;
        string attrName = "name";
        ReadOnlySpan<char> lastName;
        string name;
        // The option is read from the recorder's options on every run, not captured when the
        // closure is built. When it is set, the attribute gets directoryPath.LastName; otherwise
        // it gets directoryPath.Name.
        if (this.@this.options.useRelativePaths) {
            lastName = directoryPath.LastName;
            // LastName is a ReadOnlySpan<char>, so ToString copies its characters into a new
            // string that can be handed to writeAttr.
            name = lastName.ToString();
        }
        else {
            name = directoryPath.Name;
        }
        // This must stay ahead of the scan call so that the name attribute comes before anything
        // the contents scan writes for this directory.
        recorder.writeAttr(attrName, name);
        FSharpAsync<Unit> scan = this.@this.scanDirectoryContentsAsync(this.directoryPath, this.context);
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> continuation = global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsyncFactory.Singleton;
        // MakeAsync wraps the bind step as an FSharpAsync; the bind itself runs only when the
        // caller starts the returned async.
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.BindDirectoryScan(scan, continuation));
    }
}
/// <summary>
/// Completes an activation at once with unit, which F# represents as null at run time. It holds no
/// state, so the one Instance is shared by every SuccessAsync run.
/// </summary>
[global::System.Serializable]
internal sealed class SuccessActivation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal SuccessActivation() : base() {
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, (global::Microsoft.FSharp.Core.Unit)null);
    }
    /// <summary>
    /// Shared instance returned through SuccessAsync.Invoke.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessActivation Instance = new global::PackageCacheAsync.DirectoryScanner.SuccessActivation();
}
/// <summary>
/// Continuation used after the Directory element is written. It ignores the unit it receives and
/// yields an async that succeeds with unit immediately, so the directory chain ends with a plain
/// unit result.
/// </summary>
[global::System.Serializable]
internal sealed class SuccessAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal SuccessAsync() : base() {
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(global::PackageCacheAsync.DirectoryScanner.SuccessActivation.Instance);
    }
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessAsync Instance = new global::PackageCacheAsync.DirectoryScanner.SuccessAsync();
}
/// <summary>
/// Same bind shape as BindDirectoryScan, but here computation is the whole writeElementAsync call
/// for the Directory element and binder is SuccessAsync.Instance.
/// </summary>
[global::System.Serializable]
internal sealed class BindDirectoryElement : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindDirectoryElement(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) : base() {
        this.computation = computation;
        this.binder = binder;
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
    }
}
/// <summary>
/// Second stage of the directory chain. DefaultAsyncBuilder.Using calls it with the activity
/// started in ScanDirectoryTraced and keeps that activity open while the async returned here runs.
/// </summary>
[global::System.Serializable]
internal sealed class DirectoryElementActivity : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    /// <summary>
    /// The recorder shared with ScanDirectoryTraced; it is passed on to DirectoryScanBody and used
    /// for writeElementAsync.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.FileSystem.FilePath directoryPath;
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DirectoryElementActivity(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
    }
    /// <summary>
    /// The body is wrapped in Delay before it reaches writeElementAsync. As a result,
    /// DirectoryScanBody.Invoke, and with it the name attribute, runs only when the body async is
    /// started, not while this element step is being built.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity activity) {
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> element;
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> body = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.DirectoryScanBody(this.@this, this.directoryPath, this.context));
        element = this.@this.writeElementAsync("Directory", body);
        // A stateless singleton closure is used as the continuation, so no new object is needed
        // per directory.
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> continuation = global::PackageCacheAsync.DirectoryScanner.SuccessAsync.Instance;
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.BindDirectoryElement(element, continuation));
    }
}
/// <summary>
/// Entry closure of the directory chain. Each Invoke starts a new Internal activity named
/// WorkspaceRecorder.ScanDirectory from PrismTelemetry.activitySource. Using disposes that activity
/// when the inner async completes, fails or is cancelled, so the activity spans the whole Directory
/// element write.
/// </summary>
[global::System.Serializable]
internal sealed class ScanDirectoryTraced : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.FileSystem.FilePath directoryPath;
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ScanDirectoryTraced(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(Unit unitVar) {
        // StartActivity runs when this Invoke runs, that is when the outer async is started. It
        // returns null when no listener samples the source, and the result is passed to
        // DirectoryElementActivity either way.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceRecorder.ScanDirectory", global::System.Diagnostics.ActivityKind.Internal), new DirectoryScanner.DirectoryElementActivity(this.@this, this.directoryPath, this.context));
    }
}
/// <summary>
/// Writes the single name attribute of one Path element, using the string that WritePathElements
/// captured for that list item.
/// </summary>
[global::System.Serializable]
internal sealed class WritePathAttribute2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// Path text for the name attribute, taken unchanged from the list item.
    /// </summary>
    public string path;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WritePathAttribute2(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, string path)
    {
        this.@this = @this;
        this.path = path;
    }
    /// <summary>
    /// Returns null because unit is null at run time. This function is what writeElement receives
    /// for the Path element.
    /// </summary>
    public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        this.@this.writeAttr("name", this.path);
        return null;
    }
}
/// <summary>
/// Content of the AlPackageCachePaths element. It writes one Path element per string in
/// setting.pathsValue, in list order, and each carries that string as its name attribute.
/// </summary>
[global::System.Serializable]
internal sealed class WritePathElements : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The setting whose pathsValue list is walked, captured from the Some case in
    /// WriteVsCodeSettingsEntry.
    /// </summary>
    public global::Vallavan.Workspace.AlPackageCachePathSetting setting;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WritePathElements(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.AlPackageCachePathSetting setting)
    {
        this.@this = @this;
        this.setting = setting;
    }
    public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        // Walks the F# list by hand. A node's TailOrNull is null only on the terminal empty node,
        // so the loop body runs once per real item. For ["a"; "b"] it writes a, moves to the b
        // node, writes b, then reaches the empty node, whose tail is null, and stops. An empty
        // list writes no Path elements.
        global::Microsoft.FSharp.Collections.FSharpList<string> paths = this.setting.pathsValue;
        global::Microsoft.FSharp.Collections.FSharpList<string> tail = paths.TailOrNull;
        while ((object)tail != null) {
            // The head is read before paths advances, so each item is written exactly once.
            // Duplicate strings are written as separate Path elements.
            string path = paths.HeadOrDefault;
            this.@this.writeElement("Path", new DirectoryScanner.WritePathAttribute2(this.@this, path));
            paths = tail;
            tail = paths.TailOrNull;
        }
        return null;
    }
}
/// <summary>
/// Continuation after the user settings file has been read. It writes the file entry, then adds the
/// AL package cache paths when the settings carry them. All of its writes are synchronous; the
/// returned Zero async only lets it serve as a bind continuation.
/// </summary>
[global::System.Serializable]
internal sealed class WriteVsCodeSettingsEntry : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The settings object whose alPackageCachePathValue decides whether cache paths are written.
    /// It is captured from WriteUserSettingsTraced, not taken from the file entry.
    /// </summary>
    public global::Vallavan.Workspace.VsCodeSettings settings;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WriteVsCodeSettingsEntry(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.VsCodeSettings settings)
    {
        this.@this = @this;
        this.settings = settings;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry userSettingsFileEntry) {
        // The file entry is written first, so it comes before any AlPackageCachePaths element. On
        // this path the second argument is always false.
        this.@this.writeFileEntry(userSettingsFileEntry, false);
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.AlPackageCachePathSetting> cachePathOption = this.settings.alPackageCachePathValue;
        // A None option is null at run time, so this null test selects the Some case. With None
        // nothing more is written and an empty async is returned.
        if ((object)cachePathOption != null) {
        }
        else {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.AlPackageCachePathSetting> someCachePath = cachePathOption;
        global::Vallavan.Workspace.AlPackageCachePathSetting cachePathSetting = someCachePath.Value;
        // The cache paths come from the settings value captured by the enclosing closures, not
        // from the entry that was just read.
        this.@this.writeElement("AlPackageCachePaths", new DirectoryScanner.WritePathElements(this.@this, cachePathSetting));
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
}
/// <summary>
/// Bind step whose computation yields the WorkspaceRecorderFileEntry read from UserSettingsPath and
/// whose binder is WriteVsCodeSettingsEntry. The entry is therefore written only after the read
/// completes successfully. A faulted read skips the binder and reaches TryWriteUserSettings as an
/// exception.
/// </summary>
[global::System.Serializable]
internal sealed class BindVsCodeSettingsEntry : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindVsCodeSettingsEntry(global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) : base() {
        this.computation = computation;
        this.binder = binder;
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry>(ctxt, this.computation, this.binder);
    }
}
/// <summary>
/// Starts the read of the user settings file and chains the write after it. WriteUserSettingsBody
/// runs it through Delay, which places all of its work inside the try/with.
/// </summary>
[global::System.Serializable]
internal sealed class ReadUserSettingsEntry : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.Workspace.VsCodeSettings settings;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReadUserSettingsEntry(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.VsCodeSettings settings)
    {
        this.@this = @this;
        this.settings = settings;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(Unit unitVar) {
        // The path comes from options.UserSettingsPath at run time, and the file kind is always
        // VsCodeSettings.
        global::Vallavan.FileSystem.FilePath userSettingsPath = this.@this.options.UserSettingsPath;
        // AwaitTask turns the Task from ReadFileEntryAsync into an async. Because Delay postpones
        // this Invoke, an exception thrown while starting the read is also raised inside the
        // try/with.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> readEntry = FSharpAsync.AwaitTask<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry>(global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ReadFileEntryAsync(userSettingsPath, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind.VsCodeSettings));
        global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> continuation = new DirectoryScanner.WriteVsCodeSettingsEntry(this.@this, this.settings);
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.BindVsCodeSettingsEntry(readEntry, continuation));
    }
}
/// <summary>
/// Handler for TryWriteUserSettings. For any exception it writes the exception message as an error
/// attribute and returns Some of an empty async. Every exception is therefore treated as handled,
/// and the async completes normally with unit instead of faulting.
/// </summary>
[global::System.Serializable]
internal sealed class RecordErrorAttribute : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal RecordErrorAttribute(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this)
    {
        this.@this = @this;
    }
    public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x) {
        // Only x.Message is recorded; the exception type and stack trace are not written.
        this.@this.writeAttr("error", x.Message);
        return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>.Some(global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
    }
}
/// <summary>
/// Runs computation under AsyncPrimitives.TryWith with a fresh RecordErrorAttribute for the same
/// recorder. Exceptions from reading the settings file or from writing the entry and cache paths
/// are caught here rather than passed up through writeElementAsync.
/// </summary>
[global::System.Serializable]
internal sealed class TryWriteUserSettings : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TryWriteUserSettings(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
    {
        this.@this = @this;
        this.computation = computation;
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        // A new handler is created on each run; it captures only the recorder.
        return AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, new DirectoryScanner.RecordErrorAttribute(this.@this));
    }
}
/// <summary>
/// Body of the UserSettings element. It wraps the whole read-and-write chain in the try/with, so a
/// failed read produces an error attribute rather than an exception.
/// </summary>
[global::System.Serializable]
internal sealed class WriteUserSettingsBody : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.Workspace.VsCodeSettings settings;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WriteUserSettingsBody(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.VsCodeSettings settings)
    {
        this.@this = @this;
        this.settings = settings;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(Unit unitVar) {
        // Delay is needed here. Without it, ReadUserSettingsEntry.Invoke would run immediately,
        // before TryWith is in place, and an exception thrown while starting the read would escape
        // the handler.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> body = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.ReadUserSettingsEntry(this.@this, this.settings));
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.TryWriteUserSettings(this.@this, body));
    }
}
/// <summary>
/// Same immediate unit completion as SuccessActivation, kept as a separate stateless singleton for
/// the user settings chain.
/// </summary>
[global::System.Serializable]
internal sealed class SuccessUnitActivation2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal SuccessUnitActivation2() : base() {
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, (global::Microsoft.FSharp.Core.Unit)null);
    }
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation2 Instance = new global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation2();
}
/// <summary>
/// Continuation after the UserSettings element. It ignores its unit input and returns an async that
/// completes with unit at once.
/// </summary>
[global::System.Serializable]
internal sealed class SuccessUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal SuccessUnitAsync() : base() {
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation2.Instance);
    }
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsync Instance = new global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsync();
}
/// <summary>
/// Binds the writeElementAsync call for the UserSettings element to SuccessUnitAsync.Instance,
/// which gives the settings chain its final unit result.
/// </summary>
[global::System.Serializable]
internal sealed class BindUserSettingsElement : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindUserSettingsElement(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) : base() {
        this.computation = computation;
        this.binder = binder;
    }
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
    }
}
/// <summary>
/// Called by Using with the activity from WriteUserSettingsTraced. It passes a delayed
/// WriteUserSettingsBody to writeElementAsync under the element name UserSettings, and the activity
/// stays open while that async runs.
/// </summary>
[global::System.Serializable]
internal sealed class UserSettingsActivity : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.Workspace.VsCodeSettings settings;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal UserSettingsActivity(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.VsCodeSettings settings)
    {
        this.@this = @this;
        this.settings = settings;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity activity) {
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> element;
        // Delay keeps WriteUserSettingsBody.Invoke, and with it the try/with and the file read,
        // from running until the body async is started.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> body = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.WriteUserSettingsBody(this.@this, this.settings));
        element = this.@this.writeElementAsync("UserSettings", body);
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> continuation = global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsync.Instance;
        return AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new DirectoryScanner.BindUserSettingsElement(element, continuation));
    }
}
/// <summary>
/// Entry closure of the user settings chain. Each run starts an Internal activity named
/// WorkspaceRecorder.WriteUserSettingsAsync. Using disposes it after the inner async finishes,
/// including on cancellation.
/// </summary>
[global::System.Serializable]
internal sealed class WriteUserSettingsTraced : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
{
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    public global::Vallavan.Workspace.VsCodeSettings settings;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WriteUserSettingsTraced(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.VsCodeSettings settings)
    {
        this.@this = @this;
        this.settings = settings;
    }
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(Unit unitVar) {
        // A new activity is started on every run of the outer async. Because RecordErrorAttribute
        // handles exceptions inside the body, a failed read still ends this activity through
        // normal completion.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Core.Unit>(global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceRecorder.WriteUserSettingsAsync", global::System.Diagnostics.ActivityKind.Internal), new DirectoryScanner.UserSettingsActivity(this.@this, this.settings));
    }
}
    }
}
