/*
 * Shows each accepted binding trace line in an OK/Cancel error message box. Messages are queued
 * through an Actor so the dialogs appear one after another instead of overlapping.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;

internal sealed class DialogTraceListener : TraceListener
{
    private readonly Actor<MessageBoxMessage> actor;
    private readonly Predicate<string> filter;

    public DialogTraceListener(Predicate<string> filter)
    {
        this.filter = filter;
        actor = new Actor<MessageBoxMessage>(HandleMessageAsync);
    }

    public override void Write(string? message) { }

    private Task HandleMessageAsync(MessageBoxMessage message)
    {
        // Show blocks the actor loop until the user closes the box, which is what keeps the
        // dialogs one at a time.
        var result = MessageBox.Show(message.Message, message.Caption, message.Buttons, message.Icon);

        message.Complete?.Invoke(result);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Cancel disposes the actor, so later lines from this listener are dropped and no more dialogs
    /// appear; OK lets them continue.
    /// </summary>
    private void HandleResult(MessageBoxResult result)
    {
        if (result == MessageBoxResult.Cancel)
        {
            actor.Dispose();
        }
    }

    public override void WriteLine(string? line)
    {
        if (line is not null && filter(line))
        {
            actor.Post(
                new MessageBoxMessage(
                    Message: line,
                    Caption: "Binding Error",
                    Buttons: MessageBoxButton.OKCancel,
                    Icon: MessageBoxImage.Error,
                    Complete: HandleResult
                )
            );
        }
    }
}
