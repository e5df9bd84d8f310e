/*
 * Binds the settings page to the shared PrismSettings instance. Each editable property reads the
 * model directly and writes through Edit, which ignores unchanged values, stores the new value,
 * sets HasUnsavedChanges and raises the property change. The commands are built from helper
 * objects and from functions of Settings, each given this view model. The marker attribute tags
 * the properties whose value the reset command can put back to its default.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AttributeFilters;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

/// <summary>
/// Marks a settings property whose value can be reset to its default (see Settings.GetPrismSettingDependentProperty).
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public sealed class PrismSettingDependentPropertyAttribute : Attribute
{
}

/// <summary>
/// The settings page's view model: edits go straight into the PrismSettings model and mark the page as
/// having unsaved changes until Save (or Discard/Reload) runs.
/// </summary>
public sealed class SettingsViewModel : ViewModel
{
    internal readonly IApp context;
    internal readonly PrismSettings model;
    internal readonly Window window;
    /// <summary>
    /// The path as it was when the page opened, taken before any edit.
    /// </summary>
    internal readonly string initialPackageCachePath;
    private bool hasUnsavedChanges;

    public SettingsViewModel(IApp context, Window window)
    {
        this.context = context;
        this.window = window;
        // The shared settings singleton, not a copy, so every edit changes the live settings at
        // once; only saving is deferred.
        model = PrismSettings.Instance;
        initialPackageCachePath = model.PackageCachePath;
        DataAndPrivacy = new DataAndPrivacyViewModel();
    }

    public bool HasUnsavedChanges
    {
        get => hasUnsavedChanges;
        set => Set(ref hasUnsavedChanges, value);
    }

    public DataAndPrivacyViewModel DataAndPrivacy { get; }

    /// <summary>Raises a change for every property, so bound controls read the model again.</summary>
    public void UpdateAll() => OnPropertyChanged(string.Empty);

    /// <summary>Checks the new location and sets it; true when the path was changed.</summary>
    public FSharpAsync<bool> TrySetPackageCachePathAsync(string newPath, FSharpOption<CancellationToken> cancellationToken)
    {
        // An F# None option arrives as null. If cancellation was already requested, an async
        // returning false is given back and the path is not checked or changed.
        if (cancellationToken != null && cancellationToken.Value.IsCancellationRequested)
        {
            return FSharpAsync.AwaitTask(System.Threading.Tasks.Task.FromResult(false));
        }
        return Settings.TrySetPackageCachePathAsync(this, newPath);
    }

    private void Edit<T>(T oldValue, T newValue, Action<T> store, string propertyName)
    {
        // The static Equals handles nulls and boxed values, so setting the same value again
        // neither marks the page as changed nor raises a change.
        if (Equals(oldValue, newValue))
        {
            return;
        }
        // The model is written before the flag and the notification, so handlers that read the
        // property see the new value.
        store(newValue);
        HasUnsavedChanges = true;
        OnPropertyChanged(propertyName);
    }

    [PrismSettingDependentProperty]
    public string PackageCachePath
    {
        get => model.PackageCachePath;
        // For example, setting the path to the value it already has leaves HasUnsavedChanges as it
        // was.
        set => Edit(model.PackageCachePath, value, v => model.PackageCachePath = v, nameof(PackageCachePath));
    }

    [PrismSettingDependentProperty]
    public double FindUsagesWindowWidth
    {
        get => model.FindUsagesWindowWidth;
        set => Edit(model.FindUsagesWindowWidth, value, v => model.FindUsagesWindowWidth = v, nameof(FindUsagesWindowWidth));
    }

    [PrismSettingDependentProperty]
    public double FindUsagesWindowHeight
    {
        get => model.FindUsagesWindowHeight;
        set => Edit(model.FindUsagesWindowHeight, value, v => model.FindUsagesWindowHeight = v, nameof(FindUsagesWindowHeight));
    }

    [PrismSettingDependentProperty]
    public int MaxFlowsAutoRefreshResultCount
    {
        get => model.MaxFlowsAutoRefreshResultCount;
        set => Edit(model.MaxFlowsAutoRefreshResultCount, value, v => model.MaxFlowsAutoRefreshResultCount = v, nameof(MaxFlowsAutoRefreshResultCount));
    }

    [PrismSettingDependentProperty]
    public int MaxFlowsAutoRefreshDurationInSeconds
    {
        get => model.MaxFlowsAutoRefreshDurationInSeconds;
        set => Edit(model.MaxFlowsAutoRefreshDurationInSeconds, value, v => model.MaxFlowsAutoRefreshDurationInSeconds = v, nameof(MaxFlowsAutoRefreshDurationInSeconds));
    }

    [PrismSettingDependentProperty]
    public int MaximumFlowResultSetCount
    {
        get => model.MaximumFlowResultSetCount;
        set => Edit(model.MaximumFlowResultSetCount, value, v => model.MaximumFlowResultSetCount = v, nameof(MaximumFlowResultSetCount));
    }

    [PrismSettingDependentProperty]
    public uint GraphServerMinHeapSize
    {
        get => model.GraphServerMinHeapSize;
        set => Edit(model.GraphServerMinHeapSize, value, v => model.GraphServerMinHeapSize = v, nameof(GraphServerMinHeapSize));
    }

    [PrismSettingDependentProperty]
    public uint GraphServerMaxHeapSize
    {
        get => model.GraphServerMaxHeapSize;
        set => Edit(model.GraphServerMaxHeapSize, value, v => model.GraphServerMaxHeapSize = v, nameof(GraphServerMaxHeapSize));
    }

    [PrismSettingDependentProperty]
    public string CodeLineNumberColor
    {
        get => model.CodeLineNumberColor;
        set => Edit(model.CodeLineNumberColor, value, v => model.CodeLineNumberColor = v, nameof(CodeLineNumberColor));
    }

    /// <summary>
    /// AppWorkspace.GotoLineInVSCode reads this path and falls back to "code" when it is empty.
    /// Unlike the properties above, it has no dependent-property mark.
    /// </summary>
    public string CodeCmdPath
    {
        get => model.CodeCmdPath;
        set => Edit(model.CodeCmdPath, value, v => model.CodeCmdPath = v, nameof(CodeCmdPath));
    }

    /// <summary>
    /// Every read of the property builds a new command. Its can-execute check and its action are
    /// helper objects that hold this view model.
    /// </summary>
    public ICommand SaveCommand =>
        FuncCommand.New(new SettingsViewModelHelpers.UnsavedChangesPredicate { @this = this },
            new SettingsViewModelHelpers.SaveSettingsAction { @this = this });

    public ICommand ReloadCommand =>
        FuncCommand.New(new SettingsViewModelHelpers.UnsavedChangesCheck { @this = this },
            new SettingsViewModelHelpers.ReloadSettingsAction { @this = this });

    public ICommand DiscardChangesCommand
    {
        get
        {
            // The predicate from ResetPrismSettingsCommand decides whether the command can run;
            // the null-forgiving operators only silence nullable warnings.
            Predicate<object> canDiscard = Settings.ResetPrismSettingsCommand(this);
            return FuncCommand.New(p => canDiscard(p!), Settings.DiscardChangesCommand(this)!);
        }
    }

    /// <summary>Resets the property whose name is the command parameter to its default.</summary>
    public ICommand ResetPrismSettingDependentPropertyCommand
    {
        get
        {
            Predicate<object> canReset = Settings.CanResetPrismSettingDependentProperty(this);
            // The command parameter is the property name, passed unchanged to both the can-reset
            // check and the reset.
            return FuncCommand.New(p => canReset(p!), Settings.ResetPrismSettingDependentProperty(this)!);
        }
    }

    public ICommand BrowsePackageCachePathCommand
    {
        get
        {
            Func<object, FSharpAsync<Unit>> browse = Settings.BrowsePackageCachePathCommand(this);
            // StartImmediate runs the browse async on the calling thread until its first wait, and
            // Execute returns without waiting for it to finish.
            return FuncCommand.New(p => FSharpAsync.StartImmediate(browse(p!), null));
        }
    }

    public ICommand BrowseCodeCmdPathCommand => FuncCommand.New(Settings.BrowseCodeCmdPath(this)!);

    /// <summary>The data and privacy section of the page.</summary>
    public sealed class DataAndPrivacyViewModel : ViewModel
    {
        /// <summary>Reads the values again (the page calls this each time it loads).</summary>
        public void Refresh() => OnPropertyChanged(string.Empty);
    }
}
