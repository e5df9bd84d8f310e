using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using IxdaRio.ViewModel.Recent;

namespace IxdaRio.ViewModel;

/// <summary>
/// One entry of the recent-items list: the workspace file or folder, its number in the list, and
/// whether a workspace of it is open now.
/// </summary>
public sealed class RecentItemViewModel : ViewModel
{
    internal IApp context;
    internal IxdaRio.RecentItem recent;
    private readonly int number;
    private bool isOpen;

    public RecentItemViewModel(IApp context, IxdaRio.RecentItem recent, int number)
    {
        this.context = context;
        this.recent = recent;
        this.number = number;
    }

    public int Number => number;

    public string Path => recent.Path.Name;

    public string Name => System.IO.Path.GetFileName(recent.Path.Name);

    public DateTime Time => recent.Time;

    public bool IsOpen
    {
        get => isOpen;
        set => Set(ref isOpen, value);
    }

    /// <summary>
    /// Read from the disk on each call: the file may have been moved or deleted since the list was built.
    /// </summary>
    public bool Exists => System.IO.File.Exists(recent.Path.Name) || System.IO.Directory.Exists(recent.Path.Name);

    public FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>> TrySourceRef => WorkspaceSourceRef.FromFilePath(recent.Path);

    public ICommand OpenCommand => FuncCommand.New(IxdaRio.ViewModel.Recent.RecentItem.CreateExists<object>(this), IxdaRio.ViewModel.Recent.RecentItem.CreateOpen<object>(this));

    public ICommand RemoveCommand => FuncCommand.New(IxdaRio.ViewModel.Recent.RecentItem.CreateRemove<object>(this));

    public ICommand ClearAllCommand => FuncCommand.New(IxdaRio.ViewModel.Recent.RecentItem.CreateClearAll<object>(this));

    public ICommand RevealCommand => FuncCommand.New(IxdaRio.ViewModel.Recent.RecentItem.CreateExists<object>(this), IxdaRio.ViewModel.Recent.RecentItem.CreateReveal<object>(this));

    public void UpdateBindings()
    {
        OnPropertyChanged(nameof(Exists));
        OnPropertyChanged(nameof(TrySourceRef));
    }

    internal Brush getBrushOrDefault(string key, Brush defaultResource) =>
        System.Windows.Application.Current?.TryFindResource(key) as Brush ?? defaultResource;
}
