/*
 * Turns a snapshot of the in-memory log into trimmed text lines, one per event, all formatted with
 * the same template into one reused buffer. When an event id is given, lines are dropped until the
 * first one whose text contains that id, and every line after it is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;
using Serilog.Formatting.Display;
using Serilog.Sinks.InMemory;
using Ulid = System.Ulid;

namespace Vallavan.Basis {

  public partial class LogService {

    /// <summary>
    /// Formats up to maxNumberOfEntries entries of the in-memory log.
    /// When sinceEvent is given, only the entries from the first one mentioning that event onwards are returned.
    /// </summary>
    public IEnumerable<string> Around(FSharpOption<int> maxNumberOfEntries, FSharpOption<Ulid> sinceEvent) {
      var sb = new StringBuilder();
      using var sw = new System.IO.StringWriter(sb);

      var formatter = new MessageTemplateTextFormatter(inMemoryOutputTemplate, System.Globalization.CultureInfo.InvariantCulture);

      var numLinesToShow = maxNumberOfEntries is null ? Int32.MaxValue : maxNumberOfEntries.Value;

      var snapshot = InMemorySink.Instance.Snapshot();

      // The limit applies before the id search, so with a limit of 10 and a match at entry 7, only
      // entries 7 to 10 are returned.
      var events = snapshot.LogEvents.Take(numLinesToShow);
      if (sinceEvent is null) {

        foreach (var ev in events) {
          formatter.Format(ev, sw);
          yield return sb.ToString().Trim();
          // The writer always appends to sb, so clearing it keeps each line separate.
          sb.Clear();
        }
      } else {

        var eventId = $"{sinceEvent.Value}";

        bool foundEvent = false;

        foreach (var ev in events) {
          formatter.Format(ev, sw);
          var text = sb.ToString().Trim();
          sb.Clear();
          if (!foundEvent && text.Contains(eventId, StringComparison.Ordinal))
            foundEvent = true;

          if (foundEvent)
            yield return text;
        }
      }
      // The marker is added when the limit cut off entries of this snapshot.
      if (numLinesToShow < snapshot.LogEvents.Count())
        yield return "<snip - log dump limited>";
    }
  }
}
