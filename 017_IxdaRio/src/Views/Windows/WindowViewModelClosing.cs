using System.ComponentModel;
using System.Windows;
using IxdaRio.Mvvm.ViewModels.Windows;

namespace IxdaRio.Views.Windows;

/// <summary>
/// The view side of <see cref="WindowViewModel.CloseTrigger"/>: a window with
/// <c>FollowsViewModel="True"</c> closes when its view model's CloseTrigger turns true, with the
/// view model's DialogResult when the window was shown as a dialog, and Escape closes it when the
/// view model allows that.
/// </summary>
public static class WindowViewModelClosing
{
    public static readonly DependencyProperty FollowsViewModelProperty =
        DependencyProperty.RegisterAttached("FollowsViewModel", typeof(bool), typeof(WindowViewModelClosing),
            new PropertyMetadata(false, OnFollowsViewModelChanged));

    public static bool GetFollowsViewModel(DependencyObject d) => (bool)d.GetValue(FollowsViewModelProperty);

    public static void SetFollowsViewModel(DependencyObject d, bool value) => d.SetValue(FollowsViewModelProperty, value);

    private static void OnFollowsViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not Window window || !(bool)e.NewValue) return;
        window.DataContextChanged += (_, args) =>
        {
            if (args.OldValue is WindowViewModel old) old.PropertyChanged -= Handler(window);
            if (args.NewValue is WindowViewModel vm) vm.PropertyChanged += Handler(window);
        };
        if (window.DataContext is WindowViewModel current) current.PropertyChanged += Handler(window);
        window.PreviewKeyDown += (_, args) =>
        {
            if (args.Key == System.Windows.Input.Key.Escape && window.DataContext is WindowViewModel vm && vm.EscapeClosesWindow)
            {
                args.Handled = true;
                vm.CloseWindow();
            }
        };
    }

    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Window, PropertyChangedEventHandler> handlers = new();

    private static PropertyChangedEventHandler Handler(Window window) =>
        handlers.GetValue(window, w => (sender, args) =>
        {
            if (args.PropertyName != nameof(WindowViewModel.CloseTrigger) || sender is not WindowViewModel { CloseTrigger: true } vm) return;
            // DialogResult can be set only on a window shown with ShowDialog (setting it closes the window).
            try { w.DialogResult = vm.DialogResult; }
            catch (System.InvalidOperationException) { w.Close(); }
        });
}
