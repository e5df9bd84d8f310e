using System.Diagnostics;
using System.Runtime.CompilerServices;
using Vallavan.Basis;

namespace IxdaRio;

/// <summary>
/// Starts activities named after the owning type and the calling member on the program's
/// activity source. An activity is null when no listener samples the source.
/// </summary>
public sealed class Trace<T>
{
    public Activity? Info([CallerMemberName] string name = "") =>
        PrismTelemetry.activitySource.StartActivity(typeof(T).Name + "." + name);
}

/// <summary>
/// Like <see cref="Trace{T}"/>, for a static class, named by a category string.
/// </summary>
public sealed class ATrace(string category)
{
    public Activity? Info([CallerMemberName] string name = "") =>
        PrismTelemetry.activitySource.StartActivity(category + "." + name);
}

public static class Tracers
{
    public static Trace<T> trace<T>() => new Trace<T>();

    public static ATrace atrace(string category) => new ATrace(category);
}
