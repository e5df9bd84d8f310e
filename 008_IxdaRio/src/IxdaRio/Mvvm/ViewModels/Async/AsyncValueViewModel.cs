using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Vallavan.Basis;

namespace IxdaRio.Mvvm.ViewModels.Async;

/// <summary>
/// Холодный, но запускаемый по первому обращению к ресурсу-представлению,
/// то есть ленивый при этом.
/// Во-первых, вычисление ресурса начинается по первому обращению. 
/// Инициируется первым обращением, а не в конструкторе.
/// Так предотвращается лишнее вычисление, если его результат
/// никогда не запрашивается.
/// Во-вторых, результат вычисления сохраняется;
/// ресурс вычисляется единожды, даже при множестве обращений.
/// </summary>
public class AsyncValueViewModel<T>(
    Func<Task<T>> computation) : ViewModel, IComputationViewModel<T> where T : class
{
    /// <summary>
    /// The computation is invoked at most once, on the first read of Value, not in the constructor.
    /// </summary>
    private readonly Func<Task<T>> computation = computation;
    private readonly Lock gate = new();
    private bool invoked;
    /// <summary>
    /// Holds the single outcome: a result, cancellation or an exception. Its state drives every
    /// status property below.
    /// </summary>
    private readonly TaskCompletionSource<T> completion = new();
    
    /// <summary>
    /// Null until failure. Task.Exception wraps the error in an AggregateException, so this is that
    /// wrapper's message.
    /// </summary>
    public string Error => completion.Task.Exception?.Message;
    public bool HasError => completion.Task.Exception is not null;
    public bool HasValue => completion.Task.IsCompletedSuccessfully;
    public bool IsCanceled => completion.Task.IsCanceled;
    /// <summary>
    /// False before the first read of Value, even though nothing has been computed yet.
    /// </summary>
    public bool IsWorking => invoked && !completion.Task.IsCompleted;
    
    private async Task Compute()
    {
        try
        {
            var result = await computation();
            // The outcome is set and announced on the UI dispatcher, so bindings are updated on
            // the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                completion.SetResult(result);
                
				// Bindings that got default on the first read re-read Value and now receive the
				// result.
				OnPropertyChanged(nameof(Value));
				
				OnPropertyChanged(nameof(HasValue));
				OnPropertyChanged(nameof(IsWorking));
            });
        }
        catch (Exception ex) when (Ex.isCancel(ex)) 
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                completion.SetCanceled();

                OnPropertyChanged(nameof(HasValue));
                OnPropertyChanged(nameof(IsCanceled));
                OnPropertyChanged(nameof(IsWorking));
            });
        }
        catch (Exception ex)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                completion.SetException(ex);
                
                OnPropertyChanged(nameof(Error));
                OnPropertyChanged(nameof(HasError));
                OnPropertyChanged(nameof(IsWorking));
            });
        }
    }

    /// <summary>
    /// Первый вызов свойства запускает вычисление; пока оно не завершено, свойство не определено.
    /// </summary>
    public T Value
    {
        get
        {
            // The lock makes sure only one reader starts the computation, even with concurrent
            // first reads.
            using(gate.EnterScope())
            {
                if (invoked)
                { return completion.Task.IsCompletedSuccessfully 
                        ? completion.Task.Result : default; }
                invoked = true;
                // Not awaited. The result reaches callers through property change notifications.
                Compute();
                return default;
            }
        }
    }
}

public sealed class AsyncValueViewModel(
    Func<Task<object>> computation) : AsyncValueViewModel<object>(computation)
{ }
