/*
 * Walks a VS Code settings value's package cache paths and records each one as an
 * AlPackageCachePath element. SettingsApplier reads the alPackageCachePath setting and hands it to
 * ScanWithSetting. ForEachCachePathStep then visits the setting's paths one at a time through
 * ContextualPathStep and ScanWithCachePath. WriteCachePathElementStep resolves each path against
 * the settings file's directory and opens the element, and PackageWriteStep fills it in and may
 * scan the resolved directory under a new package cache context whose parent is the current one.
 * The small Bind and Success classes chain these steps in order and finish each one with unit.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System.Collections.Generic;
using Vallavan.Workspace.Recorder;
using Vallavan.Workspace;
using Vallavan.FileSystem;
namespace PackageCacheAsync;
internal static partial class DirectoryScanner
{
/// <summary>
/// The code workspace a context lies in: a workspace context names its own, a package cache
/// context the one of its parent context, any other context none.
/// </summary>
internal static FSharpOption<WorkspaceDefinition> WorkspaceDefinitionOf(DirectoryContext context)
{
    // A workspace context ends the walk with its own workspace definition.
    if (context is DirectoryContext.Workspace workspace)
        return FSharpOption<WorkspaceDefinition>.Some(workspace.item.Workspace);
    // A package cache context defers to its parent, so the walk climbs the parent chain; for
    // example PackageCache(parent: PackageCache(parent: Workspace W)) yields W after two recursive
    // calls. A package cache with no parent falls through to None.
    if (context is DirectoryContext.PackageCache packageCache && packageCache.item.Parent is { } parent)
        return WorkspaceDefinitionOf(parent.Value);
    // null is how F# represents None for FSharpOption, so callers test for null.
    return null;
}
internal sealed partial class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
/// <summary>
/// Holds a computation and the continuation that runs after it, so the two run as one async step.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal AsyncBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
/// <summary>
/// Runs computation on the given activation and passes its unit result to binder.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
    }
/// <summary>
/// Body of one AlPackageCachePath element; it runs only when the element writer starts the delayed
/// async built around it.
/// </summary>
[System.Serializable]
internal sealed class PackageWriteStep : FSharpFunc<Unit, FSharpAsync<Unit>>
{
/// <summary>
/// The context whose settings named this cache path; it becomes the parent of any nested package
/// cache context.
/// </summary>
public DirectoryContext context;
public FilePath source;
/// <summary>
/// The path exactly as written in the setting, before it is resolved.
/// </summary>
public string contextualPackageCachePath;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public WorkspaceRecorder @this;
/// <summary>
/// The setting's path resolved against the settings file's directory; this is the directory that
/// may be scanned.
/// </summary>
public FilePath resolvedAlPackagesPath;
internal PackageWriteStep(DirectoryContext context, FilePath source, string contextualPackageCachePath, WorkspaceRecorder @this, FilePath resolvedAlPackagesPath)
{
this.context = context;
this.source = source;
this.contextualPackageCachePath = contextualPackageCachePath;
this.@this = @this;
this.resolvedAlPackagesPath = resolvedAlPackagesPath;
}
/// <summary>
/// Writes the three attributes first, then stops early in two cases, and only otherwise scans the
/// resolved directory's contents.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit unitVar)
{
        // The attributes go onto the element opened by writeElementAsync, so they must be written
        // before any nested content.
        @this.writeAttr("source", source.Name);
        @this.writeAttr("name", contextualPackageCachePath);
        @this.writeAttr("resolvedName", resolvedAlPackagesPath.Name);
        // Finds the workspace enclosing this context, even when the context is itself a package
        // cache several levels deep.
        var a = WorkspaceDefinitionOf(context);
        if (a is not null)
        {
            var b = a;
            var c = b.Value;
            // A resolved directory that already lies inside a workspace folder is marked subsumed
            // and is not scanned here.
            if (@this.isWithinAnyWorkspaceFolder(resolvedAlPackagesPath, c))
            {
                        @this.writeAttr("subsumed", "true");
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
        }
        // Skips the scan when no file under the resolved directory, searched recursively, matches
        // the configured file kinds; the element then keeps only its attributes.
        if (!WorkspaceRecorderUtils.ContainsFileKindsRecurse(resolvedAlPackagesPath, @this.options.fileKindFilter))
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        FSharpAsync<Unit> d;
        // The nested context is a package cache whose parent is the current context and whose
        // settings are the current context's, so WorkspaceDefinitionOf can still reach the
        // enclosing workspace from inside it.
        var e = DirectoryContext.NewPackageCache(new ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>(FSharpOption<DirectoryContext>.Some(context), context.Settings));
        // The scan runs under the new context, so anything found is recorded as lying in a package
        // cache.
        d = @this.scanDirectoryContentsAsync(resolvedAlPackagesPath, e);
        // PostScanStepHolder.Instance runs after the scan completes.
        var f = PostScanStepHolder.Instance;
        return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(d, f));
}
    }
/// <summary>
/// Finishes an async step with unit, which F# represents as null.
/// </summary>
[System.Serializable]
internal sealed class UnitSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal UnitSuccessActivation()
        {
        }
/// <summary>
/// Reports success on the activation without doing any further work.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);
internal static readonly UnitSuccessActivation SharedInstance = new UnitSuccessActivation();}
/// <summary>
/// Continuation that ignores the unit it receives and returns an async that completes at once.
/// </summary>
[System.Serializable]
internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ReturnUnitAsync()
        {
        }
/// <summary>
/// Wraps the shared success activation, so no new object is allocated per call.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit _arg10) => AsyncPrimitives.MakeAsync<Unit>(UnitSuccessActivation.SharedInstance);
internal static readonly ReturnUnitAsync SharedInstance = new ReturnUnitAsync();}
/// <summary>
/// Sequences the element write with the continuation that follows it.
/// </summary>
[System.Serializable]
internal sealed class AsyncBindElementStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpAsync<Unit> computation;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal AsyncBindElementStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
/// <summary>
/// Starts the element write and passes its unit result to binder.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
    }
/// <summary>
/// Handles one cache path string: it resolves the path and writes its element, or does nothing when
/// the path cannot be resolved.
/// </summary>
[System.Serializable]
internal sealed class WriteCachePathElementStep : FSharpFunc<Unit, FSharpAsync<Unit>>
{
public DirectoryContext context;
public FilePath filePath;
public FilePath source;
public string contextualPackageCachePath;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public WorkspaceRecorder @this;
internal WriteCachePathElementStep(DirectoryContext context, FilePath filePath, FilePath source, string contextualPackageCachePath, WorkspaceRecorder @this)
{
this.context = context;
this.filePath = filePath;
this.source = source;
this.contextualPackageCachePath = contextualPackageCachePath;
this.@this = @this;
}
/// <summary>
/// Resolves the path and writes its element. A path that cannot be resolved adds nothing to the
/// output.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit unitVar)
{
        FSharpValueOption<string> a;
        var b = filePath.Name;
        // filePath is the settings file, so its directory is the base for relative cache paths;
        // for example a file at C:\proj\app.json gives C:\proj.
        var c = System.IO.Path.GetDirectoryName(b);
        // Returns a value option, with None when the path cannot be resolved from that directory.
        a = WorkspaceRecorderUtils.ResolvePathRelativeToAppJsonDirectory(c, contextualPackageCachePath);
        // An unresolvable path writes no element at all.
        if (a.IsNone)
        {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        b = a.Item;
        var d = FilePath.New(b);
        FSharpAsync<Unit> e;
        // Delay keeps PackageWriteStep from running until writeElementAsync starts it inside the
        // element.
        var f = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PackageWriteStep(context, source, contextualPackageCachePath, @this, d));
        // Opens the AlPackageCachePath element and runs the delayed body within it.
        e = @this.writeElementAsync("AlPackageCachePath", f);
        // After the element is written the step just returns unit.
        var g = ReturnUnitAsync.SharedInstance;
        return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindElementStep(e, g));
}
    }
/// <summary>
/// Success activation with the same behaviour as UnitSuccessActivation.
/// </summary>
[System.Serializable]
internal sealed class DiscardSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal DiscardSuccessActivation()
        {
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);
internal static readonly DiscardSuccessActivation SharedInstance = new DiscardSuccessActivation();}
/// <summary>
/// Continuation run after each cache path's scan; it completes with unit.
/// </summary>
[System.Serializable]
internal sealed class ReturnUnitAfterWriteAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ReturnUnitAfterWriteAsync()
        {
        }
public override FSharpAsync<Unit> Invoke(Unit _arg12) => AsyncPrimitives.MakeAsync<Unit>(DiscardSuccessActivation.SharedInstance);
internal static readonly ReturnUnitAfterWriteAsync SharedInstance = new ReturnUnitAfterWriteAsync();}
/// <summary>
/// Sequences one path's ScanWithCachePath with the continuation that follows it.
/// </summary>
[System.Serializable]
internal sealed class AsyncBindScanStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpAsync<Unit> computation;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal AsyncBindScanStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
    }
/// <summary>
/// Loop body for the setting's path list, run once for each path string.
/// </summary>
[System.Serializable]
internal sealed class ContextualPathStep : FSharpFunc<string, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public WorkspaceRecorder @this;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public DirectoryContext context;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FilePath filePath;
public FilePath source;
internal ContextualPathStep(WorkspaceRecorder @this, DirectoryContext context, FilePath filePath, FilePath source)
{
this.@this = @this;
this.context = context;
this.filePath = filePath;
this.source = source;
}
/// <summary>
/// Scans one cache path and then completes with unit, so the loop moves on to the next path only
/// after this one finishes.
/// </summary>
public override FSharpAsync<Unit> Invoke(string contextualPackageCachePath)
{
        FSharpAsync<Unit> a;
        // The same filePath and source are passed for every path in the list.
        a = ScanWithCachePath(@this, context, filePath, source, contextualPackageCachePath);
        var b = ReturnUnitAfterWriteAsync.SharedInstance;
        return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindScanStep(a, b));
}
    }
/// <summary>
/// Visits every path of one alPackageCachePath setting value.
/// </summary>
[System.Serializable]
internal sealed class ForEachCachePathStep : FSharpFunc<Unit, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public WorkspaceRecorder @this;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public DirectoryContext context;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FilePath filePath;
public FilePath source;
public AlPackageCachePathSetting setting;
internal ForEachCachePathStep(WorkspaceRecorder @this, DirectoryContext context, FilePath filePath, FilePath source, AlPackageCachePathSetting setting)
{
this.@this = @this;
this.context = context;
this.filePath = filePath;
this.source = source;
this.setting = setting;
}
/// <summary>
/// The async For runs the body for each path in sequence order and waits for each to finish before
/// starting the next; an empty path list completes at once with unit.
/// </summary>
public override FSharpAsync<Unit> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.For<string>((IEnumerable<string>)setting.pathsValue, new ContextualPathStep(@this, context, filePath, source));
    }
/// <summary>
/// Success activation used after a whole setting has been scanned.
/// </summary>
[System.Serializable]
internal sealed class PathSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal PathSuccessActivation()
        {
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);
internal static readonly PathSuccessActivation SharedInstance = new PathSuccessActivation();}
/// <summary>
/// Continuation run after ScanWithSetting; it completes with unit.
/// </summary>
[System.Serializable]
internal sealed class ReturnUnitAfterScanAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ReturnUnitAfterScanAsync()
        {
        }
public override FSharpAsync<Unit> Invoke(Unit _arg14) => AsyncPrimitives.MakeAsync<Unit>(PathSuccessActivation.SharedInstance);
internal static readonly ReturnUnitAfterScanAsync SharedInstance = new ReturnUnitAfterScanAsync();}
/// <summary>
/// Sequences ScanWithSetting with the continuation that follows it.
/// </summary>
[System.Serializable]
internal sealed class AsyncBindSettingsStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpAsync<Unit> computation;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal AsyncBindSettingsStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
    }
/// <summary>
/// Continuation that receives the loaded VS Code settings and scans the package cache paths they
/// name.
/// </summary>
[System.Serializable]
internal sealed class SettingsApplier : FSharpFunc<VsCodeSettings, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public WorkspaceRecorder @this;
public DirectoryContext context;
public FilePath filePath;
internal SettingsApplier(WorkspaceRecorder @this, DirectoryContext context, FilePath filePath)
{
this.@this = @this;
this.context = context;
this.filePath = filePath;
}
/// <summary>
/// Does nothing when the settings have no alPackageCachePath value; otherwise scans that value's
/// paths and completes with unit.
/// </summary>
public override FSharpAsync<Unit> Invoke(VsCodeSettings vsCodeSettings)
{
        // The setting is optional and null stands for None, so absence is tested with a null
        // check.
        var a = vsCodeSettings.alPackageCachePathValue;
        if (a is null)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        var b = a;
        var c = b.Value;
        // filePath is passed as both the settings file and the source, so every element written
        // records the settings file itself as its source.
        var d = ScanWithSetting(@this, context, filePath, filePath, c);
        var e = ReturnUnitAfterScanAsync.SharedInstance;
        return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindSettingsStep(d, e));
}
    }
/// <summary>
/// Binds the async that yields VsCodeSettings to SettingsApplier, so the settings are loaded before
/// the cache paths are handled.
/// </summary>
[System.Serializable]
internal sealed class BindSettingsAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpAsync<VsCodeSettings> computation;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpFunc<VsCodeSettings, FSharpAsync<Unit>> binder;
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal BindSettingsAsync(FSharpAsync<VsCodeSettings> computation, FSharpFunc<VsCodeSettings, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
/// <summary>
/// Unlike the other bind steps, the computation here yields VsCodeSettings, and that value is what
/// binder receives.
/// </summary>
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, VsCodeSettings>(ctxt, computation, binder);
}
    }
/// <summary>
/// Success activation that ends the settings step with unit.
/// </summary>
[System.Serializable]
internal sealed class SettingsSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal SettingsSuccessActivation()
        {
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);
internal static readonly SettingsSuccessActivation SharedInstance = new SettingsSuccessActivation();}
/// <summary>
/// Continuation that ignores its input and completes with unit through the shared settings success
/// activation.
/// </summary>
[System.Serializable]
internal sealed class DefaultUnitStep : FSharpFunc<Unit, FSharpAsync<Unit>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal DefaultUnitStep()
        {
        }
public override FSharpAsync<Unit> Invoke(Unit _arg15) => AsyncPrimitives.MakeAsync<Unit>(SettingsSuccessActivation.SharedInstance);
internal static readonly DefaultUnitStep SharedInstance = new DefaultUnitStep();}
/// <summary>
/// Sequences one unit computation with the step that follows it.
/// </summary>
[System.Serializable]
internal sealed class AsyncBindCleanupStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpAsync<Unit> computation;
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
[System.Diagnostics.DebuggerNonUserCodeAttribute]internal AsyncBindCleanupStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
{
this.computation = computation;
this.binder = binder;
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
{
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
}
    }
/// <summary>
/// Success activation that completes its step with unit.
/// </summary>
[System.Serializable]
internal sealed class CleanupSuccessActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal CleanupSuccessActivation()
        {
        }
public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);
internal static readonly CleanupSuccessActivation SharedInstance = new CleanupSuccessActivation();}
[System.Serializable]
internal sealed partial class DeferredUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
{
/// <summary>
/// Continuation from unit to a unit async; its Invoke body is declared in another part of this
/// partial class.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal DeferredUnitAsync()
        {
        }
    }
}
