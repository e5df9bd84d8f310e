namespace IxdaRio;

/// <summary>
/// Logs the faults of the session that no caller sees: exceptions of tasks nobody awaited.
/// </summary>
public static class SessionDiagnostics
{
    public static void subscribe(Serilog.ILogger logger)
    {
        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            logger.Error(e.Exception, "Unobserved task exception");
            e.SetObserved();
        };
    }
}
