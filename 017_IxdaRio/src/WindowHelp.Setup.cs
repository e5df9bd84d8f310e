using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Serilog;

namespace IxdaRio;

#nullable enable

public partial class WindowHelp
{
    private static PrismWindowService? windowService;

    /// Gives every window the window service loads the assistive key (F1), which opens the
    /// feedback window.
    public static void setup(PrismWindowService service, ILogger logger)
    {
        windowService = service;
        service.WindowLoaded += (_, e) =>
        {
            if (e.WindowName != nameof(Views.Windows.FeedbackWindow) && e.Window.TryGetTarget(out var window))
            {
                window.InputBindings.Add(new KeyBinding(CreateCommand(logger), Key.F1, ModifierKeys.None) { CommandParameter = e.WindowName });
            }
        };
    }

    /// Feedback is possible once setup has given this class the window service.
    internal static FSharpFunc<object, bool> CanFeedback<T>(ILogger logger) =>
        FuncConvert.FromFunc<object, bool>(parameter =>
        {
            var can = windowService != null;
            logger.Debug("Feedback requested from {Window}: {Available}", parameter, can);
            return can;
        });

    internal static FSharpFunc<object, Unit> DoFeedback<T>() =>
        FuncConvert.FromAction<object>(origin =>
        {
            // The app is the one behind the main window.
            if (windowService?.TryFindWindows(WindowKind.MainWindow).FirstOrDefault()?.DataContext is ViewModel.AppViewModel main)
                WindowViewModelDialogs.ShowFeedback(main.Application, windowService, origin as string ?? "");
        });
}
