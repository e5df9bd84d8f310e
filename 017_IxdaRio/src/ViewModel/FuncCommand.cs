using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.License;

namespace IxdaRio.ViewModel;

/// <summary>
/// A command made of an execute function and a can-execute function. WPF asks again whether it
/// can execute whenever the command manager suggests a requery.
/// </summary>
public class FuncCommand : ICommand
{
    private readonly Func<object?, bool> canExecute;
    private readonly Action<object?> execute;

    private FuncCommand(Func<object?, bool> canExecute, Action<object?> execute)
    {
        this.canExecute = canExecute;
        this.execute = execute;
    }

    public FuncCommand(FSharpFunc<object, bool> canExecute, FSharpFunc<object, Unit> execute)
        : this(p => canExecute.Invoke(p!), p => execute.Invoke(p!))
    {
    }

    public FuncCommand(FSharpFunc<object, Unit> execute, FSharpFunc<object, bool> canExecute)
        : this(canExecute, execute)
    {
    }

    public event EventHandler? CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object? parameter) => canExecute(parameter);

    public void Execute(object? parameter) => execute(parameter);

    private static bool Always(object? _) => true;

    /// <summary>
    /// A parameter of another type than T is passed on as default(T).
    /// </summary>
    private static T? As<T>(object? parameter) => parameter is T t ? t : default;

    /// <summary>A command that does nothing and is always enabled.</summary>
    public static FuncCommand Noop { get; } = new FuncCommand(Always, _ => { });

    public static FuncCommand New(FSharpFunc<object, Unit> execute) =>
        new FuncCommand(Always, p => execute.Invoke(p!));

    public static FuncCommand New(FSharpFunc<object, bool> canExecute, FSharpFunc<object, Unit> execute) =>
        new FuncCommand(canExecute, execute);

    /// <summary>
    /// The command starts the async work on the calling (UI) thread and returns at once.
    /// </summary>
    public static FuncCommand New(FSharpFunc<object, Microsoft.FSharp.Control.FSharpAsync<Unit>> execute) =>
        new FuncCommand(Always, p => Microsoft.FSharp.Control.FSharpAsync.StartImmediate(execute.Invoke(p), null));

    public static FuncCommand New(FSharpFunc<object, bool> canExecute, FSharpFunc<object, Microsoft.FSharp.Control.FSharpAsync<Unit>> execute) =>
        new FuncCommand(p => canExecute.Invoke(p), p => Microsoft.FSharp.Control.FSharpAsync.StartImmediate(execute.Invoke(p), null));

    public static FuncCommand New(Action<object?> execute) => new FuncCommand(Always, execute);

    public static FuncCommand New(Func<object?, bool> canExecute, Action<object?> execute) => new FuncCommand(canExecute, execute);

    public static FuncCommand New<T>(Action<T?> execute) => new FuncCommand(Always, p => execute(As<T>(p)));

    /// <summary>
    /// The task is not awaited: its faults surface as unobserved task exceptions.
    /// </summary>
    public static FuncCommand New<T>(Func<T?, Task> execute) => new FuncCommand(Always, p => _ = execute(As<T>(p)));

    public static FuncCommand New<T>(Func<T?, bool> canExecute, Action<T?> execute) =>
        new FuncCommand(p => canExecute(As<T>(p)), p => execute(As<T>(p)));

    public static FuncCommand Of<T>(Func<T?, bool> canExecute, Action<T?> execute) => New(canExecute, execute);

    /// <summary>
    /// A command over one fixed target; the command parameter is not used.
    /// </summary>
    public static FuncCommand Of<T>(Func<T, bool> canExecute, Action<T> execute, T target) =>
        new FuncCommand(_ => canExecute(target), _ => execute(target));

    /// <summary>
    /// Enabled only while the active licence profile holds the developer features.
    /// </summary>
    public static FuncCommand Developer<T>(Action<T?> execute) => Developer<T>(Always, execute);

    public static FuncCommand Developer<T>(Func<T?, Task> execute) =>
        Developer<T>(Always, p => _ = execute(p));

    public static FuncCommand Developer<T>(Func<T?, bool> canExecute, Action<T?> execute) =>
        new FuncCommand(p => LicenseManager.Instance.HasDeveloperFeatures && canExecute(As<T>(p)), p => execute(As<T>(p)));

    public static FuncCommand Developer(FSharpFunc<object, object> execute) =>
        new FuncCommand(_ => LicenseManager.Instance.HasDeveloperFeatures, p => execute.Invoke(p!));

    public static FuncCommand Developer(Action<object?> execute) =>
        new FuncCommand(_ => LicenseManager.Instance.HasDeveloperFeatures, execute);

    private static bool Always<T>(T? _) => true;
}
