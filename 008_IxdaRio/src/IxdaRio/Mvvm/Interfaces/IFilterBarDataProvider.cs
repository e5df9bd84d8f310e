/*
 * Supplies filter bar visibility and size ratio, with change notification for bindings.
 */
namespace IxdaRio.Mvvm.Interfaces;

using System.ComponentModel;

public interface IFilterBarDataProvider : INotifyPropertyChanged
{
    bool ShowFilterBar { get; }
    double FilterBarRatio { get; }
}
