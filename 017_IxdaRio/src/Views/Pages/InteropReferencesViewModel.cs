using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IxdaRio.Mvvm;
using IxdaRio.ViewModel;
using Vallavan.Index;

namespace IxdaRio.Views.Pages;

/// <summary>
/// One .NET type the workspace declares for interop: its AL name, alias, the .NET type it names and
/// the object (or module) that declares it.
/// </summary>
public sealed record InteropReferenceRow(string Name, string Alias, string TypeName, string Declarer, SymbolContext? Context);

/// <summary>
/// The page model of the interop references page: the workspace's .NET type declarations, read from
/// the symbol index on the first visit and kept for later visits.
/// </summary>
public sealed class InteropReferencesViewModel(IAppWorkspace context) : IxdaRio.ViewModel.ViewModel
{
    private bool isWorking;
    private bool isLoaded;
    private string? error;
    private Action? switchToObjectsPage;

    public ObservableCollection<InteropReferenceRow> References { get; } = [];

    public bool IsWorking
    {
        get => isWorking;
        private set => Set(ref isWorking, value);
    }

    public bool HasResults => References.Count > 0;

    /// <summary>True once a finished scan found nothing.</summary>
    public bool IsEmpty => isLoaded && !isWorking && References.Count == 0;

    public string? Error
    {
        get => error;
        private set => Set(ref error, value);
    }

    /// <summary>The host window's way to show the Objects page before a declaring object opens.</summary>
    public void RegisterSwitchToObjectsPage(Action switchToObjectsPage) => this.switchToObjectsPage = switchToObjectsPage;

    /// <summary>Starts the scan once; later calls keep the rows already read.</summary>
    public void EnsureLoaded()
    {
        if (isLoaded || isWorking)
            return;
        UiTask.Forget(LoadAsync());
    }

    public ICommand RefreshCommand => FuncCommand.New(_ => { isLoaded = false; EnsureLoaded(); });

    public ICommand OpenCommand => FuncCommand.Of<InteropReferenceRow>(row => row?.Context is { IsObject: true }, row => { if (row is not null) Open(row); });

    private async Task LoadAsync()
    {
        IsWorking = true;
        Error = null;
        try
        {
            var index = context.SymbolIndex;
            var rows = await Task.Run(() => index.AllDotNetTypes
                .Select(type =>
                {
                    var ctx = type.Context?.Value;
                    var declarer = ctx is null ? "" : ctx.IsObject ? ctx.QualifiedObjectRef.ToString() : ctx.ModuleId.ToString();
                    return new InteropReferenceRow(type.Identifier.Name, type.Alias?.Value.Name ?? "", type.TypeExpression.ToString(), declarer, ctx);
                })
                .OrderBy(row => row.TypeName, StringComparer.OrdinalIgnoreCase)
                .ThenBy(row => row.Name, StringComparer.OrdinalIgnoreCase)
                .ToArray());
            References.Clear();
            foreach (var row in rows)
                References.Add(row);
            isLoaded = true;
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
        finally
        {
            IsWorking = false;
            OnPropertiesChanged(nameof(HasResults), nameof(IsEmpty));
        }
    }

    private void Open(InteropReferenceRow row)
    {
        if (row.Context is not { IsObject: true } ctx)
            return;
        switchToObjectsPage?.Invoke();
        var source = context.ObjectSource(ctx.QualifiableObjectRef);
        context.NavigateTo(source.Filestamp.Path, source.Offset);
    }
}
