namespace IxdaRio.Interfaces;

/// <summary>
/// Provides an interface for view model context of the specified type.
/// </summary>
/// <typeparam name="TViewModel">The type of data context being bound to.</typeparam>
public interface IViewModelContext<TViewModel>
{
    /// <summary>
    /// Get or set the value for the data source for the object implementing <see cref="IViewModelContext{TViewModel}" />.
    /// </summary>
    TViewModel ViewModel { get; set; }
}
