/*
 * Holds a label, an undo element and a setting element as untyped objects, raising PropertyChanged
 * through ObservableObject when any one is replaced.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio;

public class SettingItem : CommunityToolkit.Mvvm.ComponentModel.ObservableObject {
    private object? _label;
    private object? _undo;
    private object? _setting;

    /// <summary>
    /// SetProperty raises the event only when the new value differs by default equality.
    /// </summary>
    public object? Label { get => _label; set => SetProperty(ref _label, value); }
    public object? Undo { get => _undo; set => SetProperty(ref _undo, value); }
    public object? Setting { get => _setting; set => SetProperty(ref _setting, value); }
}
