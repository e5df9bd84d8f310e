/*
 * Implements INotifyDataErrorInfo by delegating to a proxy created with this instance as source,
 * so ErrorsChanged events carry the view model as sender.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels;

public class ValidatingViewModel : ViewModel, INotifyDataErrorInfo
{
    public ValidatingViewModel()
    {
        proxy = new NotifyDataErrorInfoProxy(this);
    }

    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged
    {
        add => proxy.ErrorsChanged += value;
        remove => proxy.ErrorsChanged -= value;
    }

    public bool HasErrors => proxy.HasErrors;

    /// <summary>
    /// A null name is mapped to the empty-string key.
    /// </summary>
    public IEnumerable GetErrors(string? propertyName)
        => proxy.GetErrors(propertyName ?? string.Empty);

    public NotifyDataErrorInfoProxy DataErrorInfo => proxy;

    private readonly NotifyDataErrorInfoProxy proxy;
}
