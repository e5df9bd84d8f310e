/*
 * Wraps another provider to add logging; the address and path comparison come straight from the
 * wrapped provider, so the wrapper looks like the provider it wraps.
 */
using System;

namespace Vallavan.FileSystem;

public sealed partial class LoggingFileProvider
{
    public LoggingFileProvider(IFileProvider impl, Serilog.ILogger logger, bool canDisableLogging)
    {
        this.impl = impl;
        this.logger = logger;
        this.canDisableLogging = canDisableLogging;
        // A new wrapper starts with logging switched on.
        isLoggingEnabled = true;
    }

    Uri IFileProvider.Address => impl.Address;

    PathComparison IFileProvider.Comparison => impl.Comparison;
}
