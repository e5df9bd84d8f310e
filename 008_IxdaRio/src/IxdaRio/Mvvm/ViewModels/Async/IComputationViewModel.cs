namespace IxdaRio.Mvvm.ViewModels.Async;

using System.ComponentModel;

public interface IComputationViewModel<out T> : INotifyPropertyChanged
{
    /// <summary>
    /// Raises PropertyChanged when the computation produces a value.
    /// </summary>
    T Value { get; }
}

/// <summary>
/// A computation view model seen without its value type.
/// </summary>
public interface IComputationViewModel : INotifyPropertyChanged
{
}
