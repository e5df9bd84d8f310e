namespace IxdaRio.Mvvm.ViewModels;

/// <summary>One failure to show in the Diagnostics window's Last-error / Last-load
/// footers: when it happened, what it was, and an optional stage label (a load
/// failure's check name — parse, blame, index, compile).</summary>
/// <param name="Time">The timestamp.</param>
/// <param name="Exception">The recorded exception.</param>
/// <param name="Stage">The load-failure stage if it was a failed check; null for
/// unexpected errors.</param>
public sealed record RecordedFailure(DateTimeOffset Time, Exception Exception, string? Stage);

/// <summary>The failures a window would otherwise swallow — the app's top-level
/// exception filter (an unexpected error) and the document boundary calls (a
/// failed load or build). Kept here, beside the Diagnostics window that reads
/// them, so a caller that swallows an exception has somewhere to say a human will
/// see it.</summary>
public static class ReportedFailures
{
  /// <summary>The most recent unexpected exception (thrown inside a dispatched
  /// callback — a relay command, a pref write), or null: when the app's
  /// top-level filter swallowed one instead of crashing. Read by the Diagnostics
  /// window's Last-error footer.</summary>
  public static RecordedFailure? LastError => Volatile.Read(ref _lastError);
  /// <summary>
  /// Read and written through Volatile so a failure recorded on one thread is seen by a reader on
  /// another; only the latest record survives.
  /// </summary>
  private static RecordedFailure? _lastError;

  /// <summary>The most recent document load failure (parse, blame, index, or
  /// compile), or null: a load that returned false instead of setting a
  /// document.</summary>
  public static RecordedFailure? LastLoadFailure => Volatile.Read(ref _lastLoadFailure);
  /// <summary>
  /// Same single-slot rule as the last error: a newer load failure replaces the older one.
  /// </summary>
  private static RecordedFailure? _lastLoadFailure;

  /// <summary>Records an unexpected exception swallowed by the app's top-level
  /// filter, replacing whatever error was recorded before.</summary>
  /// <param name="clock">When it is recorded, timestamped on that clock.</param>
  /// <param name="ex">The exception.</param>
  public static void RecordError(TimeProvider clock, Exception ex) =>
    Volatile.Write(ref _lastError, new RecordedFailure(clock.GetUtcNow(), ex, null));

  /// <summary>Records a document load failure (parse, blame, index, or compile),
  /// replacing whatever load failure was recorded before.</summary>
  /// <param name="clock">When it is recorded, timestamped on that clock.</param>
  /// <param name="stage">The failing check's name.</param>
  /// <param name="ex">The exception behind it.</param>
  public static void RecordLoadFailure(TimeProvider clock, string stage, Exception ex) =>
    Volatile.Write(ref _lastLoadFailure, new RecordedFailure(clock.GetUtcNow(), ex, stage));

  // The cap that keeps a verbose exception message from stretching the footer.
  private const int MaxMessageLength = 300;

  /// <summary>A recorded exception's display form — the type name and the first
  /// line of its message, trimmed and capped at MaxMessageLength characters.</summary>
  /// <param name="ex">The exception.</param>
  public static string Summary(Exception ex)
  {
    // A null message counts as empty; only text before the first newline is kept, and trimming
    // drops a trailing carriage return from "\r\n" lines.
    var firstLine = (ex.Message ?? "").Split('\n')[0].Trim();
    // A 500-character first line becomes its first 300 characters plus an ellipsis, 301 in all;
    // exactly 300 is kept whole.
    var message = firstLine.Length <= MaxMessageLength ? firstLine : firstLine[..MaxMessageLength] + "…";
    // Uses the short type name, so namespaces are left out of the footer.
    return $"{ex.GetType().Name}: {message}";
  }

  /// <summary>The Last-error footer line for a recorded failure: when, and the
  /// summary.</summary>
  /// <param name="clock">The app's clock.</param>
  /// <param name="failure">The recorded failure.</param>
  public static string ErrorLine(TimeProvider clock, RecordedFailure failure) =>
    "Last error: " + TimeAndAge(clock, failure.Time) + " · " + Summary(failure.Exception);

  // The time to the minute in the clock's local zone, followed by its age
  // ("just now" / "N min ago" / "N h ago").
  private static string TimeAndAge(TimeProvider clock, DateTimeOffset time)
  {
    // Measured against the same clock that stamped the failure, so a test clock gives repeatable
    // ages.
    var age = clock.GetUtcNow() - time;
    // Ages are truncated, not rounded: 59 seconds is "just now", 90 minutes is "1 h ago", and a
    // future time with negative age also shows "just now".
    var ago = age.TotalMinutes < 1 ? "just now"
      : age.TotalHours < 1 ? $"{(int)age.TotalMinutes} min ago"
      : $"{(int)age.TotalHours} h ago";
    // Formatted with the invariant culture so the 24-hour "HH:mm" does not change with the user's
    // locale.
    return TimeZoneInfo.ConvertTime(time, clock.LocalTimeZone).ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " (" + ago + ")";
  }
}
