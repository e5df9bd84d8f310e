using System;
using System.Windows.Input;

using Serilog;
using IxdaRio.ViewModel;

namespace IxdaRio;

#nullable enable

/// Defines utilities to simplify the development of windows in the
/// MVVM (Model-View-ViewModel) design pattern.
[Serializable]
public partial class WindowHelp
{
    /// Create a command that provokes the assistive behaviour of the
    /// application.
    public static ICommand CreateCommand(ILogger logger)
        => new FuncCommand(CanFeedback<object>(logger), DoFeedback<object>());
}
