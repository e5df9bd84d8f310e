using System;

namespace IxdaRio.Mvvm.ViewModels.Async;

/// <summary>
/// Синхронный ленивый держатель ресурса: вычисление выполняется
/// при первом обращении; результат сохраняется.
/// </summary>
public sealed class LazyViewModel(
    Func<object> generator) : ViewModel, IComputationViewModel, IComputationViewModel<object>
{
    /// <summary>
    /// Runs the generator once, on first read.
    /// </summary>
    private Lazy<object> _eval = new(generator);
    private object _value;
    private bool _evaluated;
    
    public object Value 
    {
        get
        {
            // A flag is used instead of a null check, so a null result is cached and not
            // recomputed.
            if (!_evaluated)
            {
                _value = _eval.Value;
                // Dropped after the first read, so the generator and whatever it captures can be
                // released.
                _eval = null;
                _evaluated = true;
            }
            return _value;
        }
    }
}
