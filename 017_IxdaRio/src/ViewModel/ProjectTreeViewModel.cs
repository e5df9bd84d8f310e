using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.ObjectModel;

namespace IxdaRio.ViewModel;

#pragma warning disable 1182
/// <summary>
/// Title and the package cache agent come straight from the primary constructor; the items
/// collection is never created here, so Items stays null until something in the assembly assigns
/// it.
/// </summary>
[Serializable]
public class
    WorkspaceDiagnosticsViewModel(
        string title,
        PackageCacheAgentViewModel packageCacheAgentViewModel)
    : TreeNodeViewModel() {
    internal ObservableCollection<object> items;

    #region Properties
    /// <summary>
    /// Gets the title.
    /// </summary>
    /// <value>The title.</value>
    public string Title => title;

    /// <summary>
    /// Gets the tree items.
    /// </summary>
    /// <value>The tree items.</value>
    public ObservableCollection<object> Items => items;

    public PackageCacheAgentViewModel PackageCacheAgent => packageCacheAgentViewModel;

    #endregion
}
