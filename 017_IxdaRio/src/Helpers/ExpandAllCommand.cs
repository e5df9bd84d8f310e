/*
 * Creates a command that sets each Expander that TreeHelper.FindVisualChildren yields under root
 * to the expanded state given as a bool argument.
 */
using CommunityToolkit.Mvvm.Input;

using IxdaRio.Mvvm.Helpers;

using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Helpers;

public static class ExpandAllCommand
{
    public static IRelayCommand<object> Create(DependencyObject root, bool hasExpanders = true)
    {
        return new RelayCommand<object>(argument =>
        {
            // Non-bool arguments are ignored; CanExecute always returns the fixed hasExpanders
            // flag.
            if (argument is bool toggle)
            {
                foreach (Expander expander in IxdaRio.Mvvm.TreeHelper.FindVisualChildren<Expander>(root))
                {
                    expander.IsExpanded = toggle;
                }
            }
        }, _ => hasExpanders);
    }
}
