namespace Vallavan.Basis;

/// <summary>
/// A host (the desktop application) that owns the telemetry providers and can push out what they hold.
/// </summary>
public interface ITelemetryHost
{
    void ForceFlushTelemetry();
}
