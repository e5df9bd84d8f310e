/*
 * Supplies the settings view model's commands and helpers: per-setting reset actions, relocating
 * the package cache, choosing a code.cmd file, discarding edits and restarting the process.
 * Relocating the cache works in stages. A guard rejects a cache that still holds packages or open
 * workspaces, then a probe of the new location runs under a busy cursor, and the probe's status
 * decides whether the path is stored. Task-based work is wrapped into F# async values that start
 * nothing until they are run. Every command factory captures the view model, so the returned
 * delegates read and write its live state.
 */
using String = System.String;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.Win32;
using Serilog;
using Vallavan.Basis;
using IxdaRio.ViewModel;
using Vallavan.Workspace;

namespace IxdaRio;

internal static class Settings
{
    /// <summary>
    /// Maps a property name to an action that restores that setting, wrapped in an option. A
    /// non-string argument or a name with no case here falls through to the null at the end, which
    /// is how F# represents None. Callers can therefore test for null instead of calling IsSome.
    /// </summary>
    internal static FSharpOption<Action> GetPrismSettingDependentProperty(SettingsViewModel viewModel,
        Object o)
    {
        if (o is string s)
        {
            switch (s)
            {
                // The cache path is offered for reset only when the when-clause holds. The action
                // starts the default-directory change on the current thread and discards its
                // Boolean result, so that change can still be refused by the guards and dialogs in
                // UpdatePackageCachePathAsync.
                case nameof(SettingsViewModel.PackageCachePath)
                    when !String.Equals(viewModel.PackageCachePath, viewModel.initialPackageCachePath) ||
                         !String.Equals(viewModel.PackageCachePath, PackageConstants.DefaultPackageCacheDirectory):
                    // Use default package cache directory.
                    return FSharpOption<Action>.Some(() =>
                        FSharpAsync.StartImmediate(FSharpAsync.Ignore(
                            viewModel.TrySetPackageCachePathAsync(
                                PackageConstants.DefaultPackageCacheDirectory, null)), null));
                // Each remaining case resets its property to a fixed value written inline.
                // Changing a default means editing it here.
                case nameof(SettingsViewModel.FindUsagesWindowWidth):
                    return FSharpOption<Action>.Some(() => { viewModel.FindUsagesWindowWidth = 700; });
                case nameof(SettingsViewModel.FindUsagesWindowHeight):
                    return FSharpOption<Action>.Some(() => { viewModel.FindUsagesWindowHeight = 700; });
                case nameof(SettingsViewModel.MaxFlowsAutoRefreshResultCount):
                    return FSharpOption<Action>.Some(() => { viewModel.MaxFlowsAutoRefreshResultCount = 50_000; });
                case nameof(SettingsViewModel.MaxFlowsAutoRefreshDurationInSeconds):
                    return FSharpOption<Action>.Some(() => { viewModel.MaxFlowsAutoRefreshDurationInSeconds = 5; });
                case nameof(SettingsViewModel.MaximumFlowResultSetCount):
                    return FSharpOption<Action>.Some(() => { viewModel.MaximumFlowResultSetCount = 2_000_000; });
                case nameof(SettingsViewModel.GraphServerMinHeapSize):
                    return FSharpOption<Action>.Some(() => { viewModel.GraphServerMinHeapSize = 200; });
                case nameof(SettingsViewModel.GraphServerMaxHeapSize):
                    return FSharpOption<Action>.Some(() => { viewModel.GraphServerMaxHeapSize = 2000; });
                case nameof(SettingsViewModel.CodeLineNumberColor):
                    return FSharpOption<Action>.Some(() => { viewModel.CodeLineNumberColor = "#C0C0C0"; }); // Default value.
            }
        }

        return null;
    }

    public static Predicate<Object> CanResetPrismSettingDependentProperty(SettingsViewModel @this)
    {
        // A reset is allowed exactly when a reset action exists for the argument, so this check
        // and ResetPrismSettingDependentProperty always agree.
        return arg => GetPrismSettingDependentProperty(@this, arg) != null;
    }

    public static Action<Object> ResetPrismSettingDependentProperty(SettingsViewModel @this)
    {
        return arg =>
        {
            FSharpOption<Action> reset = GetPrismSettingDependentProperty(@this, arg);

            if (reset != null)
            {
                // Invoking the wrapped delegate performs the reset. An unknown name does nothing.
                reset.Value();
            }
        };
    }

    public static FSharpAsync<Boolean> TrySetPackageCachePathAsync(SettingsViewModel viewModel, String newPath)
    {
        // Because the task is created inside DeferResult, each run of the returned async performs
        // a fresh check rather than reusing one started at construction.
        return DeferResult(() => UpdatePackageCachePathAsync(viewModel, newPath));
    }

    /// <summary>
    /// Returns true only when the stored path actually changed. A path equal to the current one, a
    /// non-empty cache or open workspaces each end with false before any IO probe runs. The last
    /// two also show an info dialog first.
    /// </summary>
    private static async Task<Boolean> UpdatePackageCachePathAsync(SettingsViewModel viewModel, String newPath)
    {
        Boolean changed = false;

        if (String.Equals(newPath, viewModel.PackageCachePath))
        {
        }
        else if (viewModel.context.PackageCache.Packages.Length > 0)
        {
            viewModel.context.DialogService.ShowInfoDialog("Package cache not empty",
                "Please remove all packages before changing location.");
        }
        else if (viewModel.context.Workspaces.Length > 0)
        {
            viewModel.context.DialogService.ShowInfoDialog("Close workspaces",
                "Please close all open workspaces before changing location.");
        }
        else
        {
            BusyCursorHandler busyCursor = viewModel.context.BusyCursor;

            // The busy cursor is disposed when this block ends, even if the probe throws, so it
            // cannot remain stuck on.
            using (BusyCursor.Instance.Start(busyCursor.dispatcher, null))
            {
                // The probe starts on the current thread with no cancellation token. Whether
                // developer features are licensed is passed in as part of the check.
                PackageCachePathCheck.Status status =
                    await FSharpAsync.StartImmediateAsTask(PackageCachePathCheck.RunAsync(newPath, Vallavan.License.LicenseManager.Instance.HasDeveloperFeatures), null);

                changed = ApplyPackageCachePathStatus(viewModel, newPath, status);
            }
        }

        return changed;
    }

    /// <summary>
    /// Turns a probe status into a decision. Only an IOProbe with known free space of at least
    /// 3000000000 and a duration of 0.5 seconds or less stores the path. For example, 5000000000
    /// free with 0.3 seconds stores it and returns true. The same space with 0.7 seconds shows
    /// "Slow IO" and returns false. Free space is tested before duration, so a low-space location
    /// never reports slowness.
    /// </summary>
    private static Boolean ApplyPackageCachePathStatus(SettingsViewModel viewModel,
        String newPath,
        PackageCachePathCheck.Status status)
    {
        Boolean changed = false;

        if (status.IsIOError)
        {
            PackageCachePathCheck.Status.IOError e =
                (PackageCachePathCheck.Status.IOError)status;

            viewModel.context.DialogService.ShowMessageDialog("IO Error",
                "There was an issue performing IO operations at the location. See log for details.");
            // The exception is logged with the suggested path, since the dialog only points the
            // user to the log.
            viewModel.context.Logger.Error(e.Item,
                "Error probing user-suggested location for package cache at: {SuggestedPath}.",
                newPath);
        }
        else if (status.IsIOProbe)
        {
            PackageCachePathCheck.Status.IOProbe e = (PackageCachePathCheck.Status.IOProbe)status;
            PackageCachePathCheck.IOProbe probe = e.Item;
            if (probe.AvailableFreeSpace == null)
            {
                viewModel.context.DialogService.ShowMessageDialog(
                    "Unknown available free space",
                    "Could not determine available free space at location.");
            }
            else if (probe.AvailableFreeSpace.Value < 3000000000)
            {
                viewModel.context.DialogService.ShowMessageDialog("Low available free space",
                    "The location appears to be somewhat low on free space, compared to what is recommended.");
            }
            else if (probe.Duration >
                     TimeSpan.FromSeconds(0.5))
            {
                viewModel.context.DialogService.ShowMessageDialog("Slow IO",
                    "Test IO operations took longer than expected at the location.");
            }
            else
            {
                viewModel.PackageCachePath = newPath;
                changed = true;
            }
        }
        else
        {
            // Any status that is neither IOError nor IOProbe is handled as InvalidLocation.
            PackageCachePathCheck.Status.InvalidLocation e = (PackageCachePathCheck.Status.InvalidLocation)status;

            // Flags are checked in order network, temp, Windows, and the first match picks the
            // message. If none is set, the location is reported as not empty.
            if (e.Item.IsNetwork)
            {
                viewModel.context.DialogService.ShowMessageDialog("Network path",
                    "A network path is not a valid location.");
            }
            else if (e.Item.IsTemp)
            {
                viewModel.context.DialogService.ShowMessageDialog("Temp path",
                    "The temp directory is not a valid location.");
            }
            else if (e.Item.IsWindows)
            {
                viewModel.context.DialogService.ShowMessageDialog("Windows path",
                    "The Windows directory is not a valid location.");
            }
            else
            {
                viewModel.context.DialogService.ShowMessageDialog("Not empty",
                    "The directory must be empty.");
            }
        }

        return changed;
    }

    public static Func<Object, FSharpAsync<Unit>> BrowsePackageCachePathCommand(SettingsViewModel @this)
    {
        // The command argument is ignored. Defer ensures the browse flow begins only when the
        // returned async is run.
        return _ => Defer(() => BrowsePackageCachePathAsync(@this));
    }

    private static async Task BrowsePackageCachePathAsync(SettingsViewModel viewModel)
    {
        // These guards repeat the ones in UpdatePackageCachePathAsync so the folder picker is not
        // shown when the change would be refused anyway.
        if (viewModel.context.PackageCache.Packages.Length > 0)
        {
            viewModel.context.DialogService.ShowInfoDialog("Package cache not empty",
                "Please remove all packages before changing location.");
            return;
        }

        if (viewModel.context.Workspaces.Length > 0)
        {
            viewModel.context.DialogService.ShowInfoDialog("Close workspaces",
                "Please close all open workspaces before changing location.");
            return;
        }

        FSharpOption<String> selectedPath =
            viewModel.context.DialogService.OpenDirectoryDialog("Select where Prism should cache packages");

        // A null option means the dialog returned no directory, so nothing changes.
        if (selectedPath == null)
        {
            return;
        }

        // Whether the new path was accepted is discarded, because the dialogs inside the check
        // already inform the user.
        await FSharpAsync.StartImmediateAsTask(
            FSharpAsync.Ignore(viewModel.TrySetPackageCachePathAsync(selectedPath.Value, null)), null);
    }

    public static IEnumerable<String> GetPrismSettingDependentProperties()
    {
        // Reflection collects the names of public properties carrying
        // PrismSettingDependentPropertyAttribute, including inherited attributes. The query is
        // lazy, so the attribute scan repeats on each enumeration.
        PropertyInfo[] metaInfos = typeof(SettingsViewModel).GetProperties();
        IEnumerable<PropertyInfo> dependentProperties =
            metaInfos.Where(p => p.GetCustomAttributes(typeof(PrismSettingDependentPropertyAttribute), true)
                .Any());

        return dependentProperties.Select(p => p.Name);
    }

    public static Action<Object> BrowseCodeCmdPath(SettingsViewModel @this)
    {
        return _ =>
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select code.cmd";
            dialog.DefaultExt = ".cmd";
            dialog.Filter = "Cmd file (.cmd)|*.cmd";

            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no selection.
            Boolean? result = dialog.ShowDialog();

            if (result == true)
            {
                // The chosen file is checked to exist before CodeCmdPath is set. Otherwise an
                // error dialog is shown and the setting is left unchanged.
                if (File.Exists(dialog.FileName))
                {
                    @this.CodeCmdPath = dialog.FileName;
                }
                else
                {
                    @this.context.DialogService.ShowMessageDialog("VS Code settings error", "The file does not exist");
                }
            }
        };
    }

    public static Predicate<Object> ResetPrismSettingsCommand(SettingsViewModel @this)
    {
        // The same condition as SaveCommand's predicate.
        return _ => @this.HasUnsavedChanges;
    }

    /// <summary>
    /// After a five-second wait, the same executable is started with this process's arguments minus
    /// the first, which is the program path. The current process is then killed, ending it at once
    /// without a normal shutdown.
    /// </summary>
    public static FSharpAsync<Unit> RestartApplication()
    {
        return Defer(async () =>
        {
            await Task.Delay(TimeSpan.FromSeconds(5));
            Process.Start(new ProcessStartInfo(Environment.ProcessPath!, Environment.GetCommandLineArgs().Skip(1)));
            Process.GetCurrentProcess().Kill();
        });
    }

    public static Predicate<Object> SaveCommand(SettingsViewModel @this)
    {
        return _ => @this.HasUnsavedChanges;
    }

    public static Action<Object> DiscardChangesCommand(SettingsViewModel @this)
    {
        return _ =>
        {
            // The model is reloaded before the flag is cleared. UpdateAll then refreshes every
            // bound property from the reloaded values.
            @this.model.Reload();
            @this.HasUnsavedChanges = false;
            // After reloading, ensure all properties are updated.
            @this.UpdateAll();
        };
    }

    public static Func<PackageResolutionDepthViewModel, Boolean> HasPackageResolutionDepth(PackageResolutionDepth depth)
    {
        // Comparison uses F#'s generic structural equality, so depths with equal contents match
        // even when they are different instances.
        return vm => vm.depth.Equals(depth, LanguagePrimitives.GenericEqualityComparer);
    }

    private static FSharpAsync<Unit> Defer(Func<Task> start)
    {
        // Delay runs the callback, and so starts the task, only when the async is run, and again
        // on every run.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc(() => FSharpAsync.AwaitTask(start())));
    }

    private static FSharpAsync<T> DeferResult<T>(Func<Task<T>> start)
    {
        // Same deferral as Defer, but the task's result becomes the async's result.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc(() => FSharpAsync.AwaitTask(start())));
    }
}
