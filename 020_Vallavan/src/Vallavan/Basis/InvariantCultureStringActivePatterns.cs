using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using Serilog.Events;

namespace Vallavan.Basis;

/// <summary>
/// Parsing of command-line operands with the invariant culture. Each function gives None (null)
/// for text it cannot read.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class InvariantCultureStringActivePatterns
{
    public static FSharpOption<int> ParseInt(string text) =>
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? FSharpOption<int>.Some(value) : null;

    public static FSharpOption<double> ParseDouble(string text) =>
        double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? FSharpOption<double>.Some(value) : null;

    /// <summary>"true" or "false", in any case.</summary>
    public static FSharpOption<bool> ParseBool(string text) =>
        bool.TryParse(text, out var value) ? FSharpOption<bool>.Some(value) : null;

    /// <summary>
    /// A level name (Verbose, Debug, Information, Warning, Error, Fatal, in any case) or its short
    /// form (vrb, dbg, inf, wrn, err, ftl).
    /// </summary>
    public static FSharpOption<LogEventLevel> ParseLogLevel(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;
        var name = text.Trim();
        switch (name.ToLowerInvariant())
        {
            case "vrb": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Verbose);
            case "dbg": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Debug);
            case "inf": case "info": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Information);
            case "wrn": case "warn": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Warning);
            case "err": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Error);
            case "ftl": return FSharpOption<LogEventLevel>.Some(LogEventLevel.Fatal);
        }
        // Numbers are refused: only names are accepted.
        if (char.IsDigit(name[0]) || name[0] == '-' || name[0] == '+')
            return null;
        return Enum.TryParse<LogEventLevel>(name, true, out var level) ? FSharpOption<LogEventLevel>.Some(level) : null;
    }

    /// <summary>Same as ParseLogLevel.</summary>
    public static FSharpOption<LogEventLevel> __n6177e0a87ed434ee131f3747(string text) => ParseLogLevel(text);

    /// <summary>
    /// A number with a unit: ms, s, m, h or d ("500ms", "1.5s", "2m"); a number without a unit
    /// counts milliseconds. The colon-free forms are needed because arguments are split at ':'.
    /// Other invariant TimeSpan text ("1.02:03:04") is accepted as well.
    /// </summary>
    public static FSharpOption<TimeSpan> ParseTimeSpan(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;
        var s = text.Trim().ToLowerInvariant();
        (string suffix, double ms)[] units = { ("ms", 1.0), ("s", 1000.0), ("m", 60000.0), ("h", 3600000.0), ("d", 86400000.0) };
        foreach (var (suffix, ms) in units)
        {
            if (s.EndsWith(suffix, StringComparison.Ordinal)
                && double.TryParse(s.Substring(0, s.Length - suffix.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var n)
                && !double.IsNaN(n) && !double.IsInfinity(n))
                return FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(n * ms));
        }
        if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var plain) && !double.IsNaN(plain) && !double.IsInfinity(plain))
            return FSharpOption<TimeSpan>.Some(TimeSpan.FromMilliseconds(plain));
        return TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out var span) ? FSharpOption<TimeSpan>.Some(span) : null;
    }
}
