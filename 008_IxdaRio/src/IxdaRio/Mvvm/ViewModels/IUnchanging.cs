/*
 * Lets a type satisfy INotifyPropertyChanged while its empty default accessors discard every
 * subscription.
 */
using System.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels;

public interface IUnchanging : INotifyPropertyChanged
{
    event PropertyChangedEventHandler? INotifyPropertyChanged.PropertyChanged
    {
        add { }
        remove { }
    }
}
