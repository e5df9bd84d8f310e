using System.Windows.Input;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// A compilation unit of the workspace (an AL file or a symbol source) and the exception its
/// parse or conversion ended with, if any.
/// </summary>
public sealed class CompilationUnitViewModel : ViewModel
{
    internal IAppWorkspace context;
    internal CompilationUnitFile cuf;

    public CompilationUnitViewModel(IAppWorkspace context, CompilationUnitFile cuf)
    {
        this.context = context;
        this.cuf = cuf;
    }

    /// <summary>The full path; the workspace keys its units by it.</summary>
    public string Path => cuf.Filestamp.Path.Name;

    public string Name => System.IO.Path.GetFileName(Path);

    /// <summary>Symbol sources are converted from symbol files, not parsed from AL text.</summary>
    public bool IsSymbolSource => !cuf.Type.IsAL;

    public bool HasException => cuf.CompilationUnit.IsError;

    /// <summary>An exception while converting a symbol source.</summary>
    public bool HasConversionException => HasException && IsSymbolSource;

    public string DiagnosticError => HasException ? cuf.CompilationUnit.ErrorValue.ToString() : "";

    /// <summary>
    /// An empty filter matches every unit; otherwise the path or the error text must contain it
    /// (ignoring case).
    /// </summary>
    public bool Matches(string filterExpr) =>
        string.IsNullOrEmpty(filterExpr)
        || Path.Contains(filterExpr, StringComparison.OrdinalIgnoreCase)
        || DiagnosticError.Contains(filterExpr, StringComparison.OrdinalIgnoreCase);

    /// <summary>The text of the unit as the workspace's file provider reads it.</summary>
    public string Text => new IxdaRio.ViewModel.Internal.Container.ReadCompilationUnitText { @this = this }.Invoke(null);

    public ICommand CopyDiagnosticErrorCommand =>
        new FuncCommand(new IxdaRio.ViewModel.Internal.Container.HasCompilationException { @this = this }, new IxdaRio.ViewModel.Internal.Container.CopyDiagnosticError { @this = this });
}
