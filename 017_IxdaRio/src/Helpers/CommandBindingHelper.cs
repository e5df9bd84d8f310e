/*
 * Builds a WPF CommandBinding for a routed command whose handlers act only when the command
 * parameter is of type T, unwrapping it for a typed execute delegate and an optional typed
 * predicate.
 */
using System;
using System.Windows.Input;

namespace IxdaRio.Helpers
{
    public static class CommandBindingHelper
    {
        public static CommandBinding Create<T>(ICommand command, Action<T> execute, Predicate<T>? canExecute = default)
        {
            void Execute(object sender, ExecutedRoutedEventArgs e)
            {
                object? parameter = e.Parameter;
                if (parameter is T arg)
                {
                    execute(arg);
                }
            }
            void CanExecute(object sender, CanExecuteRoutedEventArgs e)
            {
                object? parameter = e.Parameter;
                // A null parameter or one of another type disables the command; when no predicate
                // is given, any T enables it.
                e.CanExecute = parameter is T arg && (canExecute?.Invoke(arg) ?? true);
            }
            return new CommandBinding(command, Execute, CanExecute);
        }
    }
}
