/*
 * Carries the text, caption, buttons, icon and result callback for one queued message box.
 */
using System;
using System.Windows;

namespace IxdaRio.Mvvm.Helpers.Bindings;

internal sealed record MessageBoxMessage(
    string Message,
    string Caption,
    MessageBoxButton Buttons,
    MessageBoxImage Icon,
    Action<MessageBoxResult>? Complete
);
