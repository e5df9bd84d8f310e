/*
 * Prints each accepted binding trace line to the console with a prefix. Write is ignored, so only
 * whole lines passed to WriteLine appear.
 */
namespace IxdaRio.Mvvm.Helpers.Bindings;

using System;
using System.Diagnostics;

internal sealed class ConsoleTraceListener(Predicate<string> filter) : TraceListener
{
    private readonly Predicate<string> filter = filter;

    public override void Write(string? message) { }

    public override void WriteLine(string? message)
    {
        if (message is not null && filter(message))
        {
            Console.WriteLine("Binding error: " + message);
        }
    }
}
